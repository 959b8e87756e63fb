/*
 * Holds the music and effects volumes, which are loaded from PlayerPrefs in Awake and written back
 * whenever a slider changes them. Music volume goes to whichever music sources belong to the
 * current scene. Each effect method sets its source's volume just before playing, so a new effects
 * level takes hold on the next play.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class soundManagerGamePlay : MonoBehaviour {
	public AudioSource MainMenuMusic, SelectionScreenMusic, HeliSound;

	public float musicValue;
	public float soundValue;

	//Audio Sources for all the sound fx in the game
	public AudioSource buttonClicked;
	public AudioSource levelComplete;
	public AudioSource levelFail;

	//AudioSources for main menu and in game
	public AudioSource gp;
	public AudioSource objDialogue;

	public Slider musicBar, soundBar;
		
	void Awake()
	{
		musicValue = PlayerPrefs.GetFloat ("MusicValue", 0.8f);
		soundValue = PlayerPrefs.GetFloat ("FXValue", 0.6f);
		
	}

	void Start()
	{
		// The sliders are set only in the Main_Menu scene, so no other scene reads them.
		if (SceneManager.GetActiveScene().name.Equals ("Main_Menu"))
		{		
			musicBar.GetComponent<Slider> ().value = musicValue;
			soundBar.GetComponent<Slider> ().value = soundValue;
		}

	}

	public void musicValueChanged(float val) {

		musicValue = val;
		PlayerPrefs.SetFloat ("MusicValue", musicValue);

		// In Level1 only gp follows the slider; in any other scene the three menu sources do, and
		// they must then be assigned.
		if (SceneManager.GetActiveScene().name.Equals ("Level1")) {
			gp.volume = musicValue;

		} else {
			MainMenuMusic.volume = musicValue;
			HeliSound.volume = musicValue;
			SelectionScreenMusic.volume = musicValue;
		}
	}
	
	public void soundValueChanged (float val) {
		soundValue = val;
		PlayerPrefs.SetFloat ("FXValue", soundValue);
	}

	public void PlayMainMenuMusic()
	{
		MainMenuMusic.volume = musicValue;
		HeliSound.volume = musicValue;
		MainMenuMusic.Play ();
		HeliSound.Play ();
		Debug.Log ("PlayMainMenuMusic ");
	}

	public void PlaySelectionScreenMusic()
	{
		SelectionScreenMusic.volume = musicValue;
		SelectionScreenMusic.Play ();
	}

	public void StopMainMenuMusic()
	{
		MainMenuMusic.Stop ();
		HeliSound.Stop ();
		Debug.Log ("StopMainMenuMusic ");
	}

	public void StopSelectionScreenMusic()
	{
		
		SelectionScreenMusic.Stop ();
	}	

	public void playGp(bool check)
	{
		if (check) {
			gp.volume = musicValue;
			gp.Play ();
		} else {
			// Pause rather than Stop, so the next playGp(true) resumes where it left off.
			gp.Pause ();
		}

	}

	public void dialogueBoxSound(){
		objDialogue.volume = soundValue;
		objDialogue.Play ();
	}

	public void playButtonClickedSound(){
		buttonClicked.volume = soundValue;
		buttonClicked.Play ();
	}

	public void playLevelComplete(){
		levelComplete.volume = soundValue;
		levelComplete.Play ();
	}

	public void playLevelFail(){
		levelFail.volume = soundValue;
		levelFail.Play ();
	}
}
