/*
 * Runs the main menu and level selection screen: it switches panels and music, saves purchases and
 * unlocks in PlayerPrefs, and loads the "Level1" scene after storing the chosen level under
 * "Selected_level". Purchase results come back through PurchaseSuccessful, which writes flags and
 * then calls checkUnlocks to hide buttons whose flags are 1. Unlocking all levels goes through a
 * rewarded video whose completion reaches RewardCallBack through an Android bridge, by this
 * GameObject's name. Another video path stores levelno in WatchVideoClicked and reads it back in
 * PlayWatchVideoLevel. The "unlockLevel" key holds how many level buttons levelCheck opens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System;
using com.mycompany.game.iap;

public class Menus_Script_Handler : MonoBehaviour, IGSSInAppPurchases, RewardedVideoListenrer
{
	public GameObject PlayButton;
	public GameObject inAppSheet;
	public GameObject Unlockeverything;
	public GameObject Unlockallpopup;
	public GameObject RemoveAdsButton;
	public GameObject loadingScreenObject;
	public GameObject main_menu_screen;
	public GameObject level_selection;
	public GameObject unlockAllButton;
	public GameObject restore;
	/// <summary>
	/// Level buttons in order; levelCheck opens the first "unlockLevel" of them, and each needs a
	/// child 0 (lock) and a child 1.
	/// </summary>
	public GameObject[] level;

	/// <summary>
	/// Copy of "unlockLevel" taken by levelCheck; it defaults to 1, so the first level is open on a
	/// fresh install.
	/// </summary>
	public int playerPrefUnlockValue;


	Color aplhaValue;
	private Image img;
	public soundManagerGamePlay soundManagerGamePlayhandler;
	public AudioSource ButtonClick;
	public GameObject RateusDialoge;
	public GameObject Setting;
	public GameObject aboutus;

	public GameObject lockImage;
	public bool inLevelSelection = false;
	public bool usingSingle_LoadingScreen=false;
    public GameObject Consoli_Prefab;
    /// <summary>
    /// Level number kept between WatchVideoClicked and the rewarded-video callback that ends in
    /// PlayWatchVideoLevel.
    /// </summary>
    private int levelno;
    public GameObject ConsentDialogDefault;
    /// <summary>
    /// Awake runs before OnEnable and Start, so bought buttons are hidden before the first frame;
    /// the scale-zero helpers hide some children while leaving them active.
    /// </summary>
    private void Awake()
    {
        Consoli_Prefab.gameObject.SetActive(true);
        checkUnlocks();
        OnHideMenuChild();
        OnHideSettingChild();
    }

    /// <summary>
    /// GetInt returns 0 for an absent key, so each button stays visible until a purchase writes 1;
    /// this method only hides buttons and never shows them again.
    /// </summary>
    void checkUnlocks()
	{
		if (PlayerPrefs.GetInt("RemoveAds") == 1) {
			RemoveAdsButton.SetActive (false);
		} 
		if (PlayerPrefs.GetInt("unlockeverything")==1) {
			Unlockeverything.SetActive (false);
		}
		if (PlayerPrefs.GetInt("unlockallpopup")==1) {
			Unlockallpopup.SetActive (false);
		}
	}

	void OnEnable(){
        // Restores normal time, since the WaitForSeconds calls in this class follow
        // Time.timeScale.
        Time.timeScale = 1;
        GameConstants.isWatchVideoPlayLevel = false;
        Unlockeverything.SetActive(false);
        // "unlockeverythingcount" flips 0 to 1 to 0 on each enable while nothing is bought;
        // Unlockeverything is set inactive in both branches.
        if (PlayerPrefs.GetInt ("unlockeverything", 0) == 0)
        {
            int counteverything = PlayerPrefs.GetInt("unlockeverythingcount", 0);
            Debug.Log("counteverything: " + counteverything);
            if (counteverything == 1)
            {
                Unlockeverything.SetActive(false);
                counteverything = 0;
            }
            else
            {
                Unlockeverything.SetActive(false);
                counteverything++;
            }
            PlayerPrefs.SetInt("unlockeverythingcount", counteverything);
        }
        // The unlock-all popup shows on every second enable while neither flag is bought: a stored
        // 0 keeps it hidden and saves 1, then the next enable sees 1, shows it and saves 0.
        if (PlayerPrefs.GetInt("unlockallpopup", 0) == 0 && PlayerPrefs.GetInt("unlockeverything", 0) == 0)
        {
            int countlevels = PlayerPrefs.GetInt("unlockallpopupcount", 0);
            Debug.Log("counlevels: " + countlevels);
            if (countlevels == 1)
            {
                Unlockallpopup.SetActive(true);
                countlevels = 0;
            }
            else
            {
                Unlockallpopup.SetActive(false);
                countlevels++;
            }
            PlayerPrefs.SetInt("unlockallpopupcount", countlevels);
        }
    }
	void OnDisable()
	{
	}
	// Use this for initialization
	void Start () {
		if (GameConstants.GameJustStarted) {
			GameConstants.GameJustStarted = false;
		}
		soundManagerGamePlayhandler.PlayMainMenuMusic ();
        Debug.Log("killer--Menus_Script_Handler--Start");
        MyGameManagerController.GetInstance();
    }

    /// <summary>
    /// Shows the loading screen for five seconds of scaled time and then hides it.
    /// </summary>
    IEnumerator loadScreenDisplay(){
		loadingScreenObject.SetActive (true);
		yield return new WaitForSeconds (5.0f);
		loadingScreenObject.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		// The back key shows the exit ad only while the main menu panel is active; on level
		// selection it does nothing here.
		if (Input.GetKeyDown (KeyCode.Escape) && main_menu_screen.activeSelf) {
			AdsUtility.showExitAd ();
		}
	}


	public void rateUSButton(){
		RateusDialoge.SetActive (true);
	}

	public void SettingClicked(){
        Debug.Log("killer--点击--SettingClicked");
        MyAdvertisementManager.OnShowInnerAds(10);
		soundManagerGamePlayhandler.playButtonClickedSound();
		Setting.SetActive (true);
	}

	public void SettingClickedOff(){
		soundManagerGamePlayhandler.playButtonClickedSound();
		Setting.SetActive (false);
	}

	public void AboutUsOff(){
		soundManagerGamePlayhandler.playButtonClickedSound();
		aboutus.SetActive (false);
	}

	public void AboutUsClicked(){
		soundManagerGamePlayhandler.playButtonClickedSound();
		aboutus.SetActive (true);
	}
		
	/// <summary>
	/// Ids are matched with exact, case-sensitive Equals; an unknown Id changes nothing, but
	/// checkUnlocks still runs.
	/// </summary>
	public void PurchaseSuccessful(string Id)
	{
		if (Id.Equals("com.elritro.offroad.us.army.transport.removeads")) {
			RemoveAdsButton.SetActive (false);
			PlayerPrefs.SetInt ("RemoveAds", 1);
			Debug.Log ("remove ads succees");
			AdsUtility.removeAds ();
		}
		if (Id.Equals("com.elritro.offroad.us.army.transport.unlockall")) {
			UnlockAllLevels ();
		}
		if (Id.Equals("com.elritro.offroad.us.army.transport.unlockeverything")) {
			UnlockEverything();
		}
		checkUnlocks ();
	}

	/// <summary>
	/// Does not unlock anything itself: it registers this GameObject's name and the method
	/// "RewardCallBack" with the Android bridge and then shows a video ad. The unlock happens
	/// later, when RewardCallBack is invoked. AndroidJavaClass only works in an Android player.
	/// </summary>
	void UnlockAllLevels(){
        Debug.Log("haha--unlock trucks succees");
        new AndroidJavaClass("org.roid.sharp.ILBridge").CallStatic("setVideoCompleteCallback", new object[] { gameObject.name, "RewardCallBack", "rewardId" });
        MyAdvertisementManager.OnShowVideoAds();
    }

	/// <summary>
	/// Besides starting the video path, this writes "unlockLevel" as level.Length and refreshes the
	/// buttons right away, so the levels open without waiting for the video.
	/// </summary>
	void UnlockEverything(){
        Debug.Log("haha解锁全部等级");
		UnlockAllLevels ();
		RemoveAdsButton.SetActive (false);
		Debug.Log ("remove ads succees");
		AdsUtility.removeAds ();
		PlayerPrefs.SetInt ("RemoveAds", 1);
		Debug.Log ("unlock trucks succees");
		PlayerPrefs.SetInt("unlockLevel", level.Length);
		level_selection_initaliztion ();
		Unlockeverything.SetActive (false);
		PlayerPrefs.SetInt ("unlockeverything", 1);
	}

	public void RemoveAdsButtonPressed(){
		soundManagerGamePlayhandler.playButtonClickedSound();
		handlerIAPItem ("com.elritro.offroad.us.army.transport.removeads");
	}

	/// <summary>
	/// Skips the store and goes straight to the rewarded-video unlock.
	/// </summary>
	public void UnlockAllButtonPressed(){
        Debug.Log("killer--MenuScriptHandler--UnlockAllButtonPressed");
		soundManagerGamePlayhandler.playButtonClickedSound();
		UnlockAllLevels();
	}

	public void UnlockeverythingButtonPressed(){
        Debug.Log("killer--MenuScriptHandler--UnlockAllButtonPressed");
        soundManagerGamePlayhandler.playButtonClickedSound();
		handlerIAPItem ("com.elritro.offroad.us.army.transport.unlockeverything");
	}

	public void PurchaseFailed(string sku){

	}

	/// <summary>
	/// Passes this object as the listener, so the store reports back through PurchaseSuccessful or
	/// PurchaseFailed.
	/// </summary>
	public void handlerIAPItem(string id){
		GSSInAppPurchases.PurchaseItem (id, this);
	}

	/// <summary>
	/// Refreshes the level buttons every time the selection panel opens, so unlocks made in the
	/// meantime show.
	/// </summary>
	public void playButton()
	{ 
        Debug.Log("killer--Switch--开始游戏");
        soundManagerGamePlayhandler.playButtonClickedSound ();
		soundManagerGamePlayhandler.StopMainMenuMusic ();
		soundManagerGamePlayhandler.PlaySelectionScreenMusic ();
		main_menu_screen.SetActive (false);
		level_selection.SetActive (true);
		inLevelSelection = true;
		level_selection_initaliztion ();
    }

    public void ButtonTruckSelection()
    {
        soundManagerGamePlayhandler.playButtonClickedSound();
        soundManagerGamePlayhandler.MainMenuMusic.Stop();
        soundManagerGamePlayhandler.PlaySelectionScreenMusic();
        level_selection.SetActive(false);
    }

    public void level_selection_initaliztion()
	{
        Time.timeScale = 1;

		// For example, with 10 level buttons and "unlockLevel" at 10, the unlock-all button is
		// hidden.
		if (PlayerPrefs.GetInt ("unlockLevel") >= level.Length) {
			unlockAllButton.SetActive (false);
		}
		levelCheck ();
	}

	/// <summary>
	/// The first loop hides child 1 on every non-null level. The second makes the first N levels
	/// clickable and hides their lock child 0; for example, N = 3 opens level[0] to level[2].
	/// Buttons are never made non-interactable here, so the locked state comes from the scene
	/// setup.
	/// </summary>
	public void levelCheck()
    {
        
        playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel", 1);
        Debug.Log("haha未解锁的长度是：" + level.Length + "实际解锁的长度是" + playerPrefUnlockValue);
        for (int i = 0; i < level.Length; i++)
        {

            if (level[i] != null)
            {
                level[i].transform.GetChild(1).gameObject.SetActive(false);
            }
        }
        for (int i=0 ;i< playerPrefUnlockValue; i++) 
		{
			level[i].GetComponent<Button> ().interactable = true;
			level[i].transform.GetChild(0).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Every level loads the same scene; the choice is passed on only through the "Selected_level"
	/// key.
	/// </summary>
	public void PlayLevel(int levelNumber)
	{
		soundManagerGamePlayhandler.playButtonClickedSound ();
		AdsUtility.showAd (false);
		loadingScreenObject.SetActive (true);
		PlayerPrefs.SetInt ("Selected_level", levelNumber);
		SceneManager.LoadSceneAsync ("Level1");
	}

	public void backButton(){
        Debug.Log("killer--返回");
        MyAdvertisementManager.OnShowInnerAds(10);
        soundManagerGamePlayhandler.playButtonClickedSound ();
		soundManagerGamePlayhandler.PlayMainMenuMusic ();
		soundManagerGamePlayhandler.StopSelectionScreenMusic ();
		main_menu_screen.SetActive (true);
		level_selection.SetActive (false);
		inLevelSelection = false;
	}

	/// <summary>
	/// Uses the levelno saved by WatchVideoClicked; OnEnable resets isWatchVideoPlayLevel to false
	/// the next time the menu is enabled.
	/// </summary>
	public void PlayWatchVideoLevel()
	{
		GameConstants.isWatchVideoPlayLevel = true;
		loadingScreenObject.SetActive (true);
		PlayerPrefs.SetInt("Selected_level", levelno);
		SceneManager.LoadSceneAsync("Level1");
	}

	public void WatchVideoClicked(int levelNumber)
	{
		soundManagerGamePlayhandler.playButtonClickedSound ();
		levelno = levelNumber;
		AdsUtility.showRewardedVideo(this);
	}

	IEnumerator HideVideoNotAvailable(){
		yield return new WaitForSeconds (1.5f);
		videoNotAvailable.SetActive (false);
	}
	public GameObject videoNotAvailable;

	/// <summary>
	/// Listener callback for AdsUtility.showRewardedVideo(this) in WatchVideoClicked.
	/// </summary>
	public void RewardedVideoComplete(){
		PlayWatchVideoLevel ();
	}

	public void PolicyButton()
	{
		soundManagerGamePlayhandler.playButtonClickedSound ();
		Application.OpenURL ("http://studio.example/privacy/");
	}

    /// <summary>
    /// Logs each ancestor's name, one recursion step per level, until it reaches a transform with
    /// no parent.
    /// </summary>
    private void OnFindParent(Transform child)        //查找父对象
    {
        if (child.transform.parent != null)    //如果当前对象有父对象
        {
            Debug.Log("find父对象是：" + child.transform.parent.name);
            OnFindParent(child.transform.parent);    //递归调用该方法，直到顶层父对象为Null，即是否被transform的对象
        }
    }
    /// <summary>
    /// Logs every descendant depth-first, each one paired with its direct parent's name.
    /// </summary>
    private void OnShowChild(Transform parent)           //查找所有子对象，通过transformd地方法
    {
        for (int i = 0; i < parent.childCount; i++)      //该方法查找出的子对象有多个
        {
            Debug.Log("父对象的名字是" + parent.name + "子对象的名字是" + parent.GetChild(i).name);
            OnShowChild(parent.GetChild(i));      //递归调用，查询所有子对象
        }
    }
    private void OnShowText(Transform parent)   //查找text组件和text值
    {
        // Without includeInactive, GetComponentsInChildren skips inactive GameObjects and includes
        // this transform's own Text.
        Text[] texts = parent.transform.GetComponentsInChildren<Text>();      //果我们想查找的是Text，查找其他组件类似
        for (int i = 0; i < texts.Length; i++)
        {
            Debug.Log("字体父对象的名字是：" + texts[i].transform.parent.name + "字体的名字是：" + texts[i].transform.name + "字体是" + texts[i].text);

        }
    }

    private void OnHideMenuChild()
    {
        // Find matches exact child names; if a child is renamed, Find returns null and this line
        // throws.
        main_menu_screen.transform.Find("MM_Logo").transform.localScale = Vector3.zero;
        main_menu_screen.transform.Find("AbousButton").transform.localScale = Vector3.zero;
    }
    private void OnHideSettingChild()
    {
        Setting.transform.Find("PolicyButton").transform.localScale = Vector3.zero;
        Setting.transform.Find("Rate Us").transform.localScale = Vector3.zero;
        Setting.transform.Find("RemoveAds").transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Invoked by name from the native side after the video; saving "unlockallpopup" as 1 stops
    /// OnEnable from showing the popup again.
    /// </summary>
    void RewardCallBack()
    {
        Debug.Log("killer--Menus_Script_Handler--UnLockAllLevel");
        PlayerPrefs.SetInt("unlockLevel", level.Length);
        level_selection_initaliztion();
        Unlockallpopup.SetActive(false);
        PlayerPrefs.SetInt("unlockallpopup", 1);
    }

}
