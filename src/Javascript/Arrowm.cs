/*
 * Each frame turns its object to face target, while one is set.
 */
using UnityEngine;

public class Arrowm : MonoBehaviour
{
	public Transform target;

	void Update ()
	{
		if (target)
			transform.LookAt (target);
	}
}
