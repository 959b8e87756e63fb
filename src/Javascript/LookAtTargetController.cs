/*
 * Each frame turns its object toward Target, doing nothing while it is unset.
 */
using UnityEngine;

public class LookAtTargetController : MonoBehaviour
{
	public Transform Target;

	void Update ()
	{
		if (Target)
			transform.LookAt (Target);
	}
}
