/*
 * Spins this object about its local z axis at half a degree per second.
 */
using UnityEngine;

public class skyrotatingscript : MonoBehaviour
{	
	
	void Start ()
	{		
	}
	
	void Update ()
	{		
		this.gameObject.transform.Rotate (0, 0, Time.deltaTime / 2);

	}
}
