/*
 * Handlers for the rate-us dialogue: each plays the click sound and hides the dialogue; rating
 * also opens the URL from ConsoliAds, and Never stores RateUs = 1 in PlayerPrefs.
 */
using UnityEngine;

public class rateUs : MonoBehaviour 
{
	public GameObject RateUsButton;
	public GameObject RateUsDialogue;
	public AudioSource ButtonClick;

	// Use this for initialization
	void Start () 
	{	
	}
	
	public void RateUsClicked ()
	{
		ButtonClick.Play ();
		if(RateUsDialogue.activeSelf) 
		{
			RateUsDialogue.SetActive(false);
		}
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
	}

	public void NotNowClicked ()
	{
		ButtonClick.Play ();
		RateUsDialogue.SetActive (false);
	}

	public void NeverClicked ()
	{
		ButtonClick.Play ();
		RateUsDialogue.SetActive (false);
		PlayerPrefs.SetInt ("RateUs", 1);
	}
}
