/*
 * Halts a traffic car moving along an SWS spline while a Player-tagged collider is inside its
 * trigger, and restarts it when that collider leaves. Stopping and playing apply to the Animation
 * on each of the first four children of the car's first child, so that hierarchy must exist with
 * an Animation on each.
 */
using UnityEngine;

public class trafficcarScript : MonoBehaviour
{
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player") {

			gameObject.GetComponent<SWS.splineMove> ().Pause ();
			
			gameObject.transform.GetChild (0).transform.GetChild (0).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild (1).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild (2).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild (3).gameObject.GetComponent<Animation> ().Stop ();
		}
	}

	void OnTriggerStay (Collider col)
	{
		// Repeating the pause on every physics step keeps the car halted even if it is resumed
		// while the player is still inside.
		if (col.gameObject.tag == "Player") {
			gameObject.GetComponent<SWS.splineMove> ().Pause ();
			
			gameObject.transform.GetChild (0).transform.GetChild (0).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild (1).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild (2).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild (3).gameObject.GetComponent<Animation> ().Stop ();
		}
	}

	void OnTriggerExit (Collider col)
	{
		if (col.gameObject.tag == "Player") {
			// Exit undoes both steps taken on enter, so the enter and exit handlers must stay in
			// step for the car to move again.
			gameObject.GetComponent<SWS.splineMove> ().Resume ();
			
			gameObject.transform.GetChild (0).transform.GetChild (0).gameObject.GetComponent<Animation> ().Play ();
			gameObject.transform.GetChild (0).transform.GetChild (1).gameObject.GetComponent<Animation> ().Play ();
			gameObject.transform.GetChild (0).transform.GetChild (2).gameObject.GetComponent<Animation> ().Play ();
			gameObject.transform.GetChild (0).transform.GetChild (3).gameObject.GetComponent<Animation> ().Play ();
		}
	}
}
