/*
 * Holds a SnowFalling reference; its trigger handler does nothing.
 */
using UnityEngine;

public class Snowfalltriger : MonoBehaviour {
    public SnowFalling SnowFallinghandler;
	
	void OnTriggerEnter(Collider other)
	{
	}

   
}
