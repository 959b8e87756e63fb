/*
 * Runs one gameplay scene. On Awake it turns on one random prop set, reads the selected and
 * unlocked level from PlayerPrefs, activates that level's object and collects the cameras'
 * AudioListeners. The objective dialog stays up until Ok_dailoug_pressed; that call unfreezes the
 * truck's Rigidbody, restarts the timer and, a second later, finds the follow camera so Update can
 * copy its local position into camPos. Pause, resume, fail and complete each switch
 * Time.timeScale, the truck's kinematic flag, the gameplay sound and the listeners together. One
 * latch flag lets only the first of fail or complete run. Completion writes XP and unlock progress
 * to PlayerPrefs, and next_button_pressed moves Selected_level on and loads the scene again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Gameplay_Script_Handler : MonoBehaviour
{

    /// <summary>
    /// When true, dismissing the objective dialog starts the LevelTimer_System daylight countdown
    /// through lts.
    /// </summary>
    public bool skyboxrotation;

    public bool displayobjective;

    public GameObject objective_dailoug;

    /// <summary>
    /// gp_1 to gp_4 are shown or hidden together; gp_4 is also hidden on levels 1, 8, 12, 15, 16,
    /// 21 and 24.
    /// </summary>
    public GameObject gp_1;

    public GameObject gp_2;

    public GameObject gp_3;

    public GameObject gp_4;

    /// <summary>
    /// The three cameras cycle main, second, third, then main again, and their AudioListeners go
    /// into audio slots 0, 1 and 2.
    /// </summary>
    public GameObject main_camera;

    public GameObject second_camera;

    public GameObject third_camera;

    public GameObject pause_dailoug;

    public GameObject level_fail;

    public GameObject level_complete;

    /// <summary>
    /// Indexed by the level number itself, so level 1 activates element 1, not element 0.
    /// </summary>
    public GameObject[] totalLevels;

    public GameObject GP_sound;

    /// <summary>
    /// Latch set by whichever of fail or complete runs first; after that both dialog methods do
    /// nothing.
    /// </summary>
    public bool level_complete_or_fail_event;

    public bool displayAdsOnce;

    /// <summary>
    /// Inspector triggers: Update clears each one before calling its dialog, so a set flag fires
    /// once.
    /// </summary>
    public bool level_complete_test;

    public bool level_fail_test;

    /// <summary>
    /// Disabled as a set on pause and enabled again on either resume.
    /// </summary>
    public AudioListener[] audio;

    /// <summary>
    /// Length of audio; it must cover every assigned camera's slot, e.g. 3 when third_camera is
    /// set.
    /// </summary>
    public int totalCamerasUsed_MainCameras;

    public int selectedLevel_Prefs;

    public int unlockedLevel_Prefs;

    public LevelTimer_System lts;

    public AudioSource ButtonClick;

    public AudioSource HornSound;

    public GameObject Truck;

    /// <summary>
    /// Holds the last copied local position of the follow camera; the resume and next paths read it
    /// back.
    /// </summary>
    public GameObject camPos;

    public float camSpeed = 0.03f;

    /// <summary>
    /// Gates the per-frame position copy in Update; pause, fail and complete clear it.
    /// </summary>
    public bool isCameraGet;

    public Transform[] LongDriveRandomPositions;

    public GameObject[] LevelProps;

    public soundManagerGamePlay soundManagerGamePlayHandler;

    public GameObject LevelfailSound;

    public GameObject LevelCompletelSound;

    public bool isObjectiveOk;

    public GameObject ArrowControl;

    public GameObject RateUsDialogue;

    public GameObject Rcc_maincamera;

    /// <summary>
    /// Counts camera switches so that every third switch requests an inner ad.
    /// </summary>
    private int changeNum;

    private void Awake()
    {
        // The integer Random.Range excludes its upper bound, so with 3 props shownProp is 0, 1 or
        // 2 and exactly one prop stays active; an empty array makes the loop do nothing.
        int shownProp = Random.Range(0, this.LevelProps.Length);
        for (int i = 0; i < this.LevelProps.Length; i++)
        {
            if (i == shownProp)
            {
                this.LevelProps[i].gameObject.SetActive(true);
            }
            else
            {
                this.LevelProps[i].gameObject.SetActive(false);
            }
        }
        Debug.Log("killer   inGame--level " + PlayerPrefs.GetInt("Selected_level", 1));
        // Defaults to level 1 when the key has never been written.
        this.selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
        CustomAnalytics.logLevelStarted("Level", this.selectedLevel_Prefs.ToString());
        this.unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);
        // The pause path leaves timeScale near zero, so the scene starts from normal speed
        // whatever state came before.
        Time.timeScale = 1f;
        // Must run before any pause, because pause and resume loop over audio.
        this.gettingAllCameras_AudioListeners();
        // Levels above 26 activate no level object.
        if (this.selectedLevel_Prefs <= 26)
        {
            this.loadNextLevel(this.selectedLevel_Prefs);
            Debug.Log("Selected" + PlayerPrefs.GetInt("Selected_level", 1));
        }
    }

    /// <summary>
    /// Hides the big banner that ShowAds may have shown after a failure.
    /// </summary>
    private void OnDisable()
    {
        AdsUtility.hideBigBanner();
    }

    /// <summary>
    /// Slots are fixed by camera, not packed, so a null camera leaves its slot null.
    /// </summary>
    private void gettingAllCameras_AudioListeners()
    {
        this.audio = new AudioListener[this.totalCamerasUsed_MainCameras];
        if (this.main_camera != null)
        {
            this.audio[0] = this.main_camera.GetComponent<AudioListener>();
        }
        if (this.second_camera != null)
        {
            this.audio[1] = this.second_camera.GetComponent<AudioListener>();
        }
        if (this.third_camera != null)
        {
            this.audio[2] = this.third_camera.GetComponent<AudioListener>();
        }
    }

    private void Start()
    {
        // Writes a PlayerPrefs flag recording that gameplay was entered, then starts the gameplay
        // sound.
        PlayerPrefs.SetInt("Coming_From_OtherScene", 1);
        Debug.Log("killer  GamePlay--Start:" + this.totalLevels.Length);
        this.soundManagerGamePlayHandler.playGp(true);
        Debug.Log("提示的内容是：" + this.totalLevels[this.selectedLevel_Prefs].GetComponent<LevelsArchitecture>().middleparking);
    }

    /// <summary>
    /// Invoked one second after the objective OK. It takes the first object tagged MainCamera and
    /// turns on position copying; if none exists, nothing changes.
    /// </summary>
    public void Rcc_CameraGet()
    {
        Debug.Log("killer  --Rcc_CameraGet");
        if (GameObject.FindWithTag("MainCamera"))
        {
            this.isCameraGet = true;
            Rcc_maincamera = GameObject.FindWithTag("MainCamera");
        }
    }

    private void Update()
    {
        if (this.isCameraGet)
        {
            // Copied every frame while the flag is set, so camPos always holds the camera's latest
            // local position before a pause.
            this.camPos.transform.localPosition = new Vector3(this.Rcc_maincamera.transform.localPosition.x, this.Rcc_maincamera.transform.localPosition.y, this.Rcc_maincamera.transform.localPosition.z);
        }
        // The Escape key (the Android back button) opens the same pause as the on-screen button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.pause_game_play();
        }
        if (this.level_complete_test)
        {
            this.level_complete_test = false;
            this.level_complete_dailoug();
        }
        if (this.level_fail_test)
        {
            this.level_fail_test = false;
            this.level_fail_dailoug();
        }
    }

    public void hide_all_game_play_buttons()
    {
        this.gp_1.SetActive(false);
        this.gp_2.SetActive(false);
        this.gp_3.SetActive(false);
        this.gp_4.SetActive(false);
    }

    public void show_all_game_play_buttons()
    {
        this.gp_1.SetActive(true);
        this.gp_2.SetActive(true);
        this.gp_3.SetActive(true);
        this.gp_4.SetActive(true);
    }

    /// <summary>
    /// Shows the objective dialog with the text chosen for the selected level.
    /// </summary>
    public void display_objective_dailoug()
    {
        Debug.Log("killer  --display_objective_dailoug");
        this.objective_dailoug.SetActive(true);
        this.objective_text();
    }

    public void display_objective_dailoug_InGame(string text)
    {
        // Stops the TimeScript timer on this object while the dialog is up; Ok_dailoug_pressed
        // clears Stop again.
        gameObject.GetComponent<TimeScript>().Stop = true;
        this.objective_dailoug.SetActive(true);
        this.objective_text_InGame(text);
    }

    public void objective_text_InGame(string text)
    {
        // Two exact English messages are swapped for fixed replacement strings; any other text is
        // shown unchanged.
        if (text.Equals("Let's fly the helicopter."))
        {
            text = "让我们驾驶直升机吧。";
        }
        if (text.Equals("Keep moving ahead to the next destination."))
        {
            text = "继续前进到下一个目的地。";
        }
        Debug.Log("Objective_text_ingame的内容是：" + text);
        // The label is child 0 of the dialog's child 1; changing the dialog's hierarchy breaks
        // this lookup.
        this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = text;
    }

    private void objective_text()
    {
        // Sets the font size first, then picks text by level; levels outside 1 to 25 keep whatever
        // text the label already had.
        this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().fontSize = 35;
        if (this.selectedLevel_Prefs == 1)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "嘿学员!\n用你的重型卡车把军用货物运送到陆军基地。";
        }
        else if (this.selectedLevel_Prefs == 2)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "是时候开一辆军用吉普车，\n把它装到卡车上了。";
        }
        else if (this.selectedLevel_Prefs == 3)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "学员!另一个传输任务。\n坐吉普车到直升飞机上去，我们飞吧。";
        }
        else if (this.selectedLevel_Prefs == 4)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "把吉普车装载到多辆卡车上，\n我们继续前进。";
        }
        else if (this.selectedLevel_Prefs == 5)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "是时候开一辆军用坦克，\n把它装到卡车上了。";
        }
        else if (this.selectedLevel_Prefs == 6)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "学员!另一个传输任务。\n坐吉普车到直升飞机上去，我们飞吧。";
        }
        else if (this.selectedLevel_Prefs == 7)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "把吉普车装载到多辆卡车上，\n我们继续前进。";
        }
        else if (this.selectedLevel_Prefs == 8)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "用你的重型卡车把军用货物运送到陆军基地。";
        }
        else if (this.selectedLevel_Prefs == 9)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "是时候开一辆军用吉普车，\n把它装到卡车上了。";
        }
        else if (this.selectedLevel_Prefs == 10)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "另一个传输任务。\n坐吉普车到直升飞机上去，我们飞吧。";
        }
        else if (this.selectedLevel_Prefs == 11)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "是时候开一辆军用吉普车，\n把它装到卡车上了。";
        }
        else if (this.selectedLevel_Prefs == 12)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "是时候开一辆军用吉普车，\n把它装到卡车上了。";
        }
        else if (this.selectedLevel_Prefs == 13)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "另一个货运任务，\n让我们坐上驾驶座，开始你的任务。";
        }
        else if (this.selectedLevel_Prefs == 14)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "学员!另一个传输任务。\n坐吉普车到直升飞机上去，我们飞吧。";
        }
        else if (this.selectedLevel_Prefs == 15)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " 用你的重型卡车把军用货物运送到陆军基地。";
        }
        else if (this.selectedLevel_Prefs == 16)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " 用你的重型卡车把军用货物运送到陆军基地。";
        }
        else if (this.selectedLevel_Prefs == 17)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " 是时候开一辆军用坦克，\n把它装到卡车上了。";
        }
        else if (this.selectedLevel_Prefs == 18)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " 用你的重型卡车把军用货物运送到陆军基地";
        }
        else if (this.selectedLevel_Prefs == 19)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " 学员!另一个传输任务。\n坐吉普车到直升飞机上去，我们飞吧。";
        }
        else if (this.selectedLevel_Prefs == 20)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " 是时候开一辆军用坦克，\n把它装到卡车上了。";
        }
        else if (this.selectedLevel_Prefs == 21)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " 是时候把军队集结到另一个军事基地了。";
        }
        else if (this.selectedLevel_Prefs == 22)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "另一个货运任务，\n让我们坐到驾驶座上开始你的任务。";
        }
        else if (this.selectedLevel_Prefs == 23)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "用你的重型卡车把军用货物运送到陆军基地。";
        }
        else if (this.selectedLevel_Prefs == 24)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = " 嘿学员!\n用你的重型卡车把军用货物运送到陆军基地。";
        }
        else if (this.selectedLevel_Prefs == 25)
        {
            this.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "另一个传输任务。\n坐吉普车到直升飞机上去，我们飞吧。";
        }
    }

    /// <summary>
    /// Order matters: hide the dialog, optionally start daylight, restart the timer, schedule gp_4
    /// hiding, unfreeze the truck, then look for the camera once it exists a second later.
    /// </summary>
    public void Ok_dailoug_pressed()
    {
        Debug.Log("killer  --Ok_dailoug_pressed");
        this.soundManagerGamePlayHandler.playButtonClickedSound();
        this.objective_dailoug.SetActive(false);
        if (this.skyboxrotation)
        {
            this.lts.callDay_lightSystem();
        }
        gameObject.GetComponent<TimeScript>().Stop = false;
        StartCoroutine(this.disable_game_play_buttons_on_start(2f));
        this.Truck.GetComponent<Rigidbody>().isKinematic = false;
        Invoke("Rcc_CameraGet", 1f);
    }

    private IEnumerator disable_game_play_buttons_on_start(float disable_time)
    {
        // Waits in scaled time, so a pause during these 2 seconds stretches the delay.
        yield return new WaitForSeconds(disable_time);
        if (this.selectedLevel_Prefs == 1 || this.selectedLevel_Prefs == 8 || this.selectedLevel_Prefs == 12 || this.selectedLevel_Prefs == 15 || this.selectedLevel_Prefs == 16 || this.selectedLevel_Prefs == 21 || this.selectedLevel_Prefs == 24)
        {
            this.gp_4.SetActive(false);
        }
    }

    public void change_camera_prespective()
    {
        Debug.Log("killer  更改摄像机--change_camera_prespective");
        this.changeNum++;
        // Presses 3, 6, 9 and so on request an inner ad before the switch.
        if (this.changeNum % 3 == 0)
        {
            MyAdvertisementManager.OnShowInnerAds(10);
        }
        this.soundManagerGamePlayHandler.playButtonClickedSound();
        // If none of the three cameras is active, no branch matches and the view does not change.
        if (this.main_camera.activeSelf)
        {
            this.main_camera.SetActive(false);
            this.second_camera.SetActive(true);
            this.third_camera.SetActive(false);
        }
        else if (this.second_camera.activeSelf)
        {
            this.main_camera.SetActive(false);
            this.second_camera.SetActive(false);
            this.third_camera.SetActive(true);
        }
        else if (this.third_camera.activeSelf)
        {
            this.main_camera.SetActive(true);
            this.second_camera.SetActive(false);
            this.third_camera.SetActive(false);
        }
    }

    public void ResetJeep()
    {
        this.soundManagerGamePlayHandler.playButtonClickedSound();
        // Hands the vehicle reset to the active level's LevelsArchitecture, looked up by the same
        // level index.
        this.totalLevels[this.selectedLevel_Prefs].GetComponent<LevelsArchitecture>().ResetVehicle();
        Debug.Log("killer  重置Jepp" + this.totalLevels[this.selectedLevel_Prefs].GetComponent<LevelsArchitecture>().middleparking);
    }

    public void pause_game_play()
    {
        Debug.Log("killer  暂停PauseGame");
        MyAdvertisementManager.OnShowInnerAds(10);
        this.soundManagerGamePlayHandler.playButtonClickedSound();
        // Stops the position copy, so camPos keeps the camera position from just before the pause.
        this.isCameraGet = false;
        this.Truck.GetComponent<Rigidbody>().isKinematic = true;
        this.soundManagerGamePlayHandler.playGp(false);
        foreach (AudioListener listener in this.audio)
        {
            listener.enabled = false;
        }
        this.pause_dailoug.SetActive(true);
        AdsUtility.showAd(false);
        // Scaled time nearly stops, so physics, scaled deltaTime and WaitForSeconds coroutines
        // barely advance until a resume sets 1 again.
        Time.timeScale = 0.00001f;
    }

    /// <summary>
    /// Unlike resume_game_play, this path leaves position copying off, does not move the camera and
    /// does not hide gp_4 again.
    /// </summary>
    public void resume_on_settings()
    {
        Debug.Log("killer  继续--GamePlay--resume_on_settings");
        this.soundManagerGamePlayHandler.playButtonClickedSound();
        foreach (AudioListener listener in this.audio)
        {
            listener.enabled = true;
        }
        this.soundManagerGamePlayHandler.playGp(true);
        Time.timeScale = 1f;
        this.pause_dailoug.SetActive(false);
        this.Truck.GetComponent<Rigidbody>().isKinematic = false;
    }

    public void resume_game_play()
    {
        Debug.Log("killer  继续--GamePlay--resume_game_play");
        this.soundManagerGamePlayHandler.playButtonClickedSound();
        this.isCameraGet = true;
        // Puts the follow camera back at camPos, raised by 70 * Time.deltaTime, about 1.17 units
        // at 60 fps with time scale 1 and far less while time is still scaled down.
        this.Rcc_maincamera.transform.localPosition = new Vector3(this.camPos.transform.localPosition.x, this.camPos.transform.localPosition.y + 70f * Time.deltaTime, this.camPos.transform.localPosition.z);
        this.Truck.GetComponent<Rigidbody>().isKinematic = false;
        foreach (AudioListener listener in this.audio)
        {
            listener.enabled = true;
        }
        this.soundManagerGamePlayHandler.playGp(true);
        // The same level list as the delayed hiding at start, so gp_4 stays hidden after a resume
        // on those levels.
        if (this.selectedLevel_Prefs == 1 || this.selectedLevel_Prefs == 8 || this.selectedLevel_Prefs == 12 || this.selectedLevel_Prefs == 15 || this.selectedLevel_Prefs == 16 || this.selectedLevel_Prefs == 21 || this.selectedLevel_Prefs == 24)
        {
            this.gp_4.SetActive(false);
        }
        Time.timeScale = 1f;
        this.pause_dailoug.SetActive(false);
    }

    /// <summary>
    /// Resets time scale before reloading the current scene by name, so Awake reads the prefs
    /// again.
    /// </summary>
    public void restart_game_play()
    {
        Debug.Log("killer  重新开始--GamePlay--restart_game_play");
        MyAdvertisementManager.OnShowVideoAds();
        this.soundManagerGamePlayHandler.playButtonClickedSound();
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevelName);
    }

    /// <summary>
    /// Loads build index 1 asynchronously after restoring normal time.
    /// </summary>
    public void home()
    {
        Debug.Log("killer  主页--GamePlay--home");
        MyAdvertisementManager.OnShowInnerAds(10);
        this.soundManagerGamePlayHandler.playButtonClickedSound();
        Time.timeScale = 1f;
        Application.LoadLevelAsync(1);
    }

    public void level_fail_dailoug()
    {
        if (!this.level_complete_or_fail_event)
        {
            Debug.Log("hahakiller  --GamePlay--level_fail_dailoug：" + this.level_complete_or_fail_event + "当前等级是：" + this.selectedLevel_Prefs + "解锁的所有关卡是：" + PlayerPrefs.GetInt("unlockLevel", 1));
            // Latched before any other work, so a second call in the same or a later frame does
            // nothing.
            this.level_complete_or_fail_event = true;
            MyAdvertisementManager.OnShowInnerAds(10);
            this.isCameraGet = false;
            this.soundManagerGamePlayHandler.playGp(false);
            this.soundManagerGamePlayHandler.playLevelFail();
            this.level_fail.SetActive(true);
            Handheld.Vibrate();
            this.Truck.GetComponent<Rigidbody>().isKinematic = true;
            CustomAnalytics.logLevelFailed("Level", PlayerPrefs.GetInt("Selected_level", 1).ToString());
            // Time scale is not changed on failure, so the 2-second ad delay runs in normal time.
            StartCoroutine(ShowAds());
        }
    }



    public void level_complete_dailoug()
    {
        if (!this.level_complete_or_fail_event)
        {
            Debug.Log("haha等级结束完成：" + this.level_complete_or_fail_event + "当前等级是：" + this.selectedLevel_Prefs);
            MyAdvertisementManager.OnShowInnerAds(10);
            this.level_complete_or_fail_event = true;
            this.isCameraGet = false;
            // Every completion adds 500 XP, including replays of levels already cleared.
            PlayerPrefs.SetInt("XP", PlayerPrefs.GetInt("XP", 0) + 500);
            // Unlock moves only when the played level is the highest unlocked one, up to 25. For
            // example, finishing level 7 with unlock 7 gives 8; replaying 3 with unlock 8 changes
            // nothing; unlock 25 stays 25.
            if (PlayerPrefs.GetInt("Selected_level", 1) == PlayerPrefs.GetInt("unlockLevel", 1))
            {
                if (PlayerPrefs.GetInt("unlockLevel", 1) < 25)
                {
                    PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel", 1) + 1);
                }
                this.unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);
            }
            this.soundManagerGamePlayHandler.playGp(false);
            HelperLevelComplete();
        }
    }

    /// <summary>
    /// Shared ending for completion and both rate-us buttons: vibrate, play the sound, freeze the
    /// truck, show the panel and log the completion.
    /// </summary>
    private void HelperLevelComplete() {
        Handheld.Vibrate();
        soundManagerGamePlayHandler.playLevelComplete();
        Truck.GetComponent<Rigidbody>().isKinematic = true;
        level_complete.SetActive(true);
        CustomAnalytics.logLevelCompleted("Level", " " + PlayerPrefs.GetInt("Selected_level", 1));
    }

    public void next_button_pressed()
    {
        Debug.Log("下一关next_button_pressed:" + PlayerPrefs.GetInt("Selected_level"));
        // When this flag is set, the next button goes home instead of moving to another level.
        if (GameConstants.isWatchVideoPlayLevel)
        {
            home();
        }
        else
        {
            this.soundManagerGamePlayHandler.playButtonClickedSound();
            // Advances and wraps: 24 becomes 25, and 25 becomes 26, which is then reset to 1. A
            // stored value of 26 or more does nothing.
            if (PlayerPrefs.GetInt("Selected_level") < 26)
            {
                PlayerPrefs.SetInt("Selected_level", PlayerPrefs.GetInt("Selected_level", 1) + 1);
                if (PlayerPrefs.GetInt("Selected_level", 1) >= 26)
                {
                    PlayerPrefs.SetInt("Selected_level", 1);
                }
                this.Rcc_maincamera.transform.localPosition = new Vector3(this.camPos.transform.localPosition.x, this.camPos.transform.localPosition.y + 70f * Time.deltaTime, this.camPos.transform.localPosition.z);
                this.selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
                // Loads the scene named Level1 again; its Awake reads the new Selected_level and
                // activates that level.
                SceneManager.LoadSceneAsync("Level1");
            }
        }
    }

    private void loadNextLevel(int levelNumber)
    {
        print("levelNumber = " + levelNumber);
        Debug.Log("in if statement" + this.totalLevels.Length);
        // Activates only when the index is inside the array; otherwise no level object is shown.
        if (this.totalLevels.Length > levelNumber)
        {
            this.totalLevels[levelNumber].SetActive(true);
        }
    }

    public void HornSoundClicked()
    {
        this.HornSound.Play();
    }

    private IEnumerator ShowAds()
    {
        // Shows the big banner and an ad 2 scaled seconds after the fail dialog appears.
        yield return new WaitForSeconds(2f);
        AdsUtility.showBigBanner(BigBannerPosition.Right);
        AdsUtility.showAd(false);
    }

    public void RateUsClicked()
    {
        this.soundManagerGamePlayHandler.playButtonClickedSound();
        this.RateUsDialogue.SetActive(false);
        // Opens the store page, then shows the level-complete panel as NotNowClicked does.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.armytransport&hl=en");
        this.HelperLevelComplete();
    }

    public void NotNowClicked()
    {
        this.soundManagerGamePlayHandler.playButtonClickedSound();
        this.RateUsDialogue.SetActive(false);
        this.HelperLevelComplete();
    }
}
