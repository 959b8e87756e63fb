/*
 * Drives a truck selection screen over three trucks indexed 0 to 2. Next and Back change truckNo,
 * refresh the locked or select state from the PlayerPrefs keys unLockTruck1 to unLockTruck3, lock
 * the arrow buttons, and start the wait coroutine that swaps the shown truck model. Buying spends
 * XP, a rewarded video grants 300 XP, and Select stores TruckSelected before leaving through
 * BackButton.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class test : MonoBehaviour,RewardedVideoListenrer
{

	public Animator anim;
	public GameObject left;
	public GameObject right;
	public GameObject[] totalobjects;
	public GameObject levelselection, truckselection, mainMenu;
	public AudioSource ButtonClick;
	int counter;
	public Text XPText;

	public GameObject Lockeddialoge, selectButton, WatchVideo;
	public int truckNo;
	public bool stop;
	public int[] xps;
	bool isWatchVideoClicked = false;

	public Text buyText;

	public GameObject Loading;

	public soundManagerGamePlay soundManagerGamePlayHandler;
	
	void Awake ()
	{		
		truckNo = 0;
		// Truck index 0 is always unlocked, because its key is rewritten to 1 on every Awake.
		PlayerPrefs.SetInt ("unLockTruck1", 1);
		anim = gameObject.GetComponent<Animator> ();		
		
		int XP = PlayerPrefs.GetInt ("XP", 0);
		// n0 adds group separators and no decimals; for example, 12345 shows as 12,345 in an
		// English culture.
		XPText.text = "   " + XP.ToString ("n0");
		CheckTruck (truckNo);
	}

	public void Start ()
	{
		
	}

	public void CheckTruck (int truckNo)
	{
		// The key is one-based, so truckNo 2 checks unLockTruck3. A locked truck shows its price
		// from xps, so xps needs an entry for each truck.
		if (PlayerPrefs.GetInt ("unLockTruck" + (truckNo + 1), 0) == 1) {
			
			Debug.Log ("Player Prefs " + PlayerPrefs.GetInt ("unLockeTruck1"));
			Lockeddialoge.SetActive (false);
			selectButton.SetActive (true);
		} else {
			buyText.text = "You Need " + xps [truckNo] + " XPs to Buy This Truck.";
			Lockeddialoge.SetActive (true);
			selectButton.SetActive (false);
			
		}
	}

	public void OnNextButton ()
	{
		
		if (truckNo < 2) {
			truckNo++;
			
			// At the last truck the left object is hidden; once past the first truck the right one
			// is shown.
			if (truckNo == 2) {
				left.SetActive (false);
			}
			if (truckNo > 0) {
				right.SetActive (true);
			}

			soundManagerGamePlayHandler.playButtonClickedSound();

			CheckTruck (truckNo);
			if (counter == totalobjects.Length - 1) {
				counter = -1;
			}
			GetComponent<Animator>().SetBool("Button",false);
			
			left.GetComponent<Button> ().interactable = false;
			StartCoroutine ("wait");
		}
		
	}

	public void OnBackButton ()
	{		
		Debug.Log ("back butn click");
		if (truckNo > 0) {
			truckNo--;
			
			if (truckNo < 2) {
				left.SetActive (true);
			}
			if (truckNo == 0) {
				right.SetActive (false);
			}
		}
		soundManagerGamePlayHandler.playButtonClickedSound();

		CheckTruck (truckNo);

		if (counter == 0) {
			counter = totalobjects.Length;
		}
		if (counter > 2) {
			counter--;
		}
		anim.SetBool("Button",false);
		
		left.GetComponent<Button> ().interactable = false;
		right.GetComponent<Button> ().interactable = false;
		StartCoroutine ("wait");
	}

	IEnumerator wait ()
	{

		// After one second only the new model is shown; the buttons come back a further second
		// later, so clicks on them are blocked for the whole swap.
		yield return new WaitForSeconds (1.0f);
		anim.SetBool("Button",true);

		for (int i = 0; i<totalobjects.Length; i++) {
			totalobjects [i].SetActive (false);
		}
		totalobjects [truckNo].SetActive (true);
		
		yield return new WaitForSeconds (0.50f);
		
		yield return new WaitForSeconds (0.5f);
		
		ButtonsActive ();
	}
	private void ButtonsActive ()
	{
		left.GetComponent<Button> ().interactable = true;
		right.GetComponent<Button> ().interactable = true;
		
	}

	public void LoadingDeactive ()
	{
		Loading.SetActive (false);
	}

	public void SelectButton ()
	{
		
		soundManagerGamePlayHandler.playButtonClickedSound();
		// Mode 0 stores the choice and loads Level1; mode 1 only stores it, and BackButton then
		// returns to level selection.
		if (PlayerPrefs.GetInt ("Mode", 0) == 0) {
			
			PlayerPrefs.SetInt ("TruckSelected", truckNo);
			
			Loading.SetActive (true);
			Invoke ("LoadingDeactive", 3.0f);
			Application.LoadLevel ("Level1");
		}
		
		if (PlayerPrefs.GetInt ("Mode", 0) == 1) {			
			PlayerPrefs.SetInt ("TruckSelected", truckNo);
		}
		
		BackButton ();
	}

	public void BackButton ()
	{
		if (PlayerPrefs.GetInt ("Mode", 0) == 0) {
			
			soundManagerGamePlayHandler.playButtonClickedSound();
			truckselection.SetActive (false);
			mainMenu.SetActive (true);
			Debug.Log ("BackButtonPressed Free mode");
		}
		if (PlayerPrefs.GetInt ("Mode", 0) == 1) {
			
			soundManagerGamePlayHandler.playButtonClickedSound();
			truckselection.SetActive (false);
			levelselection.SetActive (true);
			Debug.Log ("BackButtonPressed career mode");
		}
	}

	public void BuyButtonClicked ()
	{
		soundManagerGamePlayHandler.playButtonClickedSound();
		int XP = PlayerPrefs.GetInt ("XP", 0);
		// Example: with 6000 XP and a price of 5000, the truck unlocks and 1000 XP is saved and
		// shown.
		if (XP >= xps [truckNo]) {
			
			XP = XP - xps [truckNo];
			Lockeddialoge.SetActive (false);
			selectButton.SetActive (true);
			PlayerPrefs.SetInt ("unLockTruck" + (truckNo + 1), 1);
			PlayerPrefs.SetInt ("XP", XP);
			XPText.text = " " + PlayerPrefs.GetInt ("XP", 0).ToString ("n0");
		}
		
	}

	//watch vedio button Click
	public void WatchVideoClicked ()
	{
		soundManagerGamePlayHandler.playButtonClickedSound();
		isWatchVideoClicked = true;
		AdsUtility.showRewardedVideo(this);
		Debug.Log("watch vedio click");
	}
	public void RewardedVideoComplete(){
		// The flag limits the 300 XP reward to videos started from this screen, and clearing it
		// means a repeated callback grants nothing more.
		if (isWatchVideoClicked) {
			int xp = PlayerPrefs.GetInt ("XP", 0);
			PlayerPrefs.SetInt ("XP", xp + 300);
			isWatchVideoClicked = false;
			if (XPText != null) {
				XPText.text = " " + PlayerPrefs.GetInt ("XP", 0).ToString ("n0");
			} else {
			
			}
		}
	}
}
