/*
 * When a Player-tagged collider enters, switches on Ramp and SliderPlane and destroys this trigger
 * object, so it fires only once.
 */
using UnityEngine;

public class truckAnimScript : MonoBehaviour
{
	public GameObject Ramp;
	public GameObject SliderPlane;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			
			Ramp.SetActive (true);
			SliderPlane.SetActive (true);
			Destroy (gameObject);
		}
	}
}
