using UnityEngine;

public class rotatingyaxis : MonoBehaviour
{
	private float x;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// Turns one degree per frame, so the speed depends on frame rate.
		transform.eulerAngles = new Vector3 (270, x, 0);
		x++;
		
		
	}
}
