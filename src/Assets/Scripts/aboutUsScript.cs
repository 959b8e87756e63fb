/*
 * Handlers for an about panel's buttons: the social buttons only log, the close and about handlers
 * do nothing, and each game button opens a fixed store page through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class aboutUsScript : MonoBehaviour
{
	public AudioSource ButtonClick;

	/// <summary>
	/// Turns off the Button component on this same object, if it has one, so clicks on this object
	/// itself do nothing.
	/// </summary>
	void Start ()
	{		
		if (this.GetComponent<Button> ()) {
			this.GetComponent<Button> ().enabled = false;
		}
	}

	public void facebookButtonClicked ()
	{
		Debug.Log ("killer  --facebookButtonCLicked");
	}

	public void twitterButtonClicked ()
	{
		Debug.Log ("killer  --aboutUsScripts--twitterButtonClicked");
	}

	public void gPlusButtonClicked ()
	{
		Debug.Log ("killer  --aboutUsScripts--gPlusButtonClicked");
	}

	public void youtubeButtonClicked ()
	{
		Debug.Log ("killer  --aboutUsScripts--youtubeButtonClicked");
	}

	public void moreButtonClicked ()
	{
		Debug.Log ("killer  --aboutUsScripts--moreButtonClicked");
	}

	public void crossButtonClicked ()
	{		
	}

	public void game1Clicked ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game1&hl=en");
	}

	public void game2Clicked ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game2&hl=en");
	}

	public void game3Clicked ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game3&hl=en");
	}

	public void game4Clicked ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game4&hl=en");
	}

	public void aboutUsButtonClicked ()
	{
	}
}
