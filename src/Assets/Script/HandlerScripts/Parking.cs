/*
 * While a "Player"-tagged collider stays inside this trigger, a UI bar fills by speed on every
 * physics step. When fillAmount reaches 1, the script reports to LevelsArchitecture on its parent
 * with the value of last, then disables itself and resets the bar. Leaving early resets the
 * progress to 0.
 */
using UnityEngine;

public class Parking : MonoBehaviour {
	
	public bool last;
	public float speed = 0.01f;
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			ParkingBar.SetActive(true);
		}
	}
	
	private void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			ParkingBar.SetActive(false);
			ParkingBar.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
		}
	}
	
	private void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			// Image clamps fillAmount to the range 0 to 1, so repeated additions land exactly on
			// 1; at 0.01 this takes about 100 steps.
			if(ParkingBar.GetComponent<UnityEngine.UI.Image>().fillAmount == 1f)
			{
				if(last)
				{
					transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(true);
				}
				else
				{
					transform.parent.GetComponent<LevelsArchitecture>().Parking_Done(false);
				}
				gameObject.SetActive(false);
				ParkingBar.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
				ParkingBar.SetActive(false);
			}
			else
			{
				ParkingBar.GetComponent<UnityEngine.UI.Image>().fillAmount += speed;
			}
		}
	}
	public GameObject ParkingBar;
}
