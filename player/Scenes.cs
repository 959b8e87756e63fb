// The game's two scenes, built in code from the real scripts and wired as the game wires them. Objects
// that the game shows but that have no script are plain GameObjects; there is no art.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Player
{
    /// <summary>
    /// Level numbers whose middle parking message offers the helicopter; BuildLevel checks its
    /// index n against them, so Level3 gets the helicopter line and Level4 the other.
    /// </summary>
    static readonly int[] HelicopterLevels = { 3, 6, 10, 14, 19, 25 };

    /// <summary>
    /// Engine.started is false while a scene builds, so no script gets Awake or OnEnable until this
    /// whole method returns and StartScene refreshes the roots; every field set here is in place by
    /// then.
    /// </summary>
    static void BuildMainMenu()
    {
        // The old scene's objects are gone once a new one loads, so the wiring tables start empty
        // and only this scene's buttons answer.
        Clear();
        var menu = Make("MenuManager").AddComponent<Menus_Script_Handler>();
        var sound = Make("SoundManager").AddComponent<soundManagerGamePlay>();
        // Gives each script's public AudioSource fields their own sources before any of its
        // messages run.
        Sounds(menu);
        Sounds(sound);
        menu.soundManagerGamePlayhandler = sound;
        // The ConsoliAdsPrefab object starts inactive and carries no components of its own.
        menu.Consoli_Prefab = Make("ConsoliAdsPrefab", null, false);

        var mainMenu = menu.main_menu_screen = Make("MainMenu");
        Make("MM_Logo", mainMenu);
        Button("AbousButton", mainMenu, menu.AboutUsClicked);
        menu.PlayButton = Button("PlayButton", mainMenu, menu.playButton);
        Button("SettingButton", mainMenu, menu.SettingClicked);
        var rateButton = Button("RateUsButton", mainMenu, menu.rateUSButton);
        menu.RemoveAdsButton = Button("RemoveAdsButton", mainMenu, menu.RemoveAdsButtonPressed);
        menu.Unlockeverything = Button("UnlockEverythingButton", mainMenu, menu.UnlockeverythingButtonPressed);
        // Unlike the other dialogs, the unlock popup starts active, as a root of its own.
        var popup = menu.Unlockallpopup = Make("UnlockAllPopup");
        Button("PopupUnlockAllButton", popup, menu.UnlockAllButtonPressed);
        // Closing the popup only hides it; no script takes part.
        Button("PopupCloseButton", popup, () => popup.SetActive(false));

        var setting = menu.Setting = Make("Setting", null, false);
        Button("PolicyButton", setting, menu.PolicyButton);
        // The name holds a space; Run passes the whole remainder to Find, so "click Rate Us"
        // reaches it.
        Button("Rate Us", setting, menu.rateUSButton);
        Button("RemoveAds", setting, menu.RemoveAdsButtonPressed);
        sound.musicBar = Slide("MusicSlider", setting, sound.musicValueChanged);
        sound.soundBar = Slide("SoundSlider", setting, sound.soundValueChanged);
        Button("SettingCloseButton", setting, menu.SettingClickedOff);

        var about = menu.aboutus = Make("AboutUs", null, false);
        var aboutUs = about.AddComponent<aboutUsScript>();
        Sounds(aboutUs);
        Button("Game1Button", about, aboutUs.game1Clicked);
        Button("Game2Button", about, aboutUs.game2Clicked);
        Button("Game3Button", about, aboutUs.game3Clicked);
        Button("Game4Button", about, aboutUs.game4Clicked);
        Button("FacebookButton", about, aboutUs.facebookButtonClicked);
        Button("TwitterButton", about, aboutUs.twitterButtonClicked);
        Button("GPlusButton", about, aboutUs.gPlusButtonClicked);
        Button("YoutubeButton", about, aboutUs.youtubeButtonClicked);
        Button("MoreButton", about, aboutUs.moreButtonClicked);
        Button("AboutUsCloseButton", about, menu.AboutUsOff);

        var rate = menu.RateusDialoge = Make("RateUsDialog", null, false);
        var rateUs = rate.AddComponent<rateUs>();
        Sounds(rateUs);
        rateUs.RateUsDialogue = rate;
        // The dialog's script is handed the main menu's own RateUsButton, the same object wired to
        // rateUSButton above.
        rateUs.RateUsButton = rateButton;
        Button("RateButton", rate, rateUs.RateUsClicked);
        Button("NotNowButton", rate, rateUs.NotNowClicked);
        Button("NeverButton", rate, rateUs.NeverClicked);

        var selection = menu.level_selection = Make("LevelSelection", null, false);
        // 25 level buttons, all built locked: Run ignores their clicks until a script sets
        // interactable again.
        menu.level = new GameObject[25];
        for (int n = 1; n <= 25; n++)
        {
            // A copy per pass: the lambdas would otherwise share the loop variable and all pass
            // 26, its value after the loop.
            int number = n;
            var level = menu.level[n - 1] = Button("LevelButton" + n, selection, () => menu.PlayLevel(number));
            level.GetComponent<Button>().interactable = false;
            // Each level button holds its own Lock button and New marker, so they hide along with
            // it.
            Button("Lock" + n, level, () => menu.WatchVideoClicked(number));
            Make("New" + n, level);
        }
        menu.unlockAllButton = Button("UnlockAllButton", selection, menu.UnlockAllButtonPressed);
        Button("BackButton", selection, menu.backButton);
        menu.inAppSheet = Make("InAppSheet", selection);
        Button("UnlockEverythingBuyButton", menu.inAppSheet, menu.UnlockeverythingButtonPressed);
        menu.loadingScreenObject = Make("LoadingScreen", null, false);

        var trucks = Make("TruckSelection", null, false);
        // The truck shop opens in two steps: the menu script's handler runs first, then the shop
        // object is shown here.
        Button("TruckSelectionButton", selection, () => { menu.ButtonTruckSelection(); trucks.SetActive(true); });
        trucks.AddComponent<Animator>();
        var shop = trucks.AddComponent<test>();
        Sounds(shop);
        shop.soundManagerGamePlayHandler = sound;
        shop.levelselection = selection;
        shop.truckselection = trucks;
        shop.mainMenu = mainMenu;
        // Only the first truck starts shown; xps lines up by index, so Truck2 goes with 1500 and
        // Truck3 with 3000.
        shop.totalobjects = new[] { Make("Truck1", trucks), Make("Truck2", trucks, false), Make("Truck3", trucks, false) };
        shop.xps = new[] { 0, 1500, 3000 };
        shop.XPText = Label("XPText", trucks);
        // The field left holds NextTruckButton and right holds PreviousTruckButton, which starts
        // hidden.
        shop.left = Button("NextTruckButton", trucks, shop.OnNextButton);
        shop.right = Button("PreviousTruckButton", trucks, shop.OnBackButton, false);
        var locked = shop.Lockeddialoge = Make("LockedDialog", trucks, false);
        shop.buyText = Label("BuyText", locked);
        Button("BuyButton", locked, shop.BuyButtonClicked);
        shop.WatchVideo = Button("WatchVideoButton", locked, shop.WatchVideoClicked);
        shop.selectButton = Button("SelectButton", trucks, shop.SelectButton);
        Button("TruckBackButton", trucks, shop.BackButton);
        // TruckLoading is a root of its own, outside TruckSelection, and starts inactive.
        shop.Loading = Make("TruckLoading", null, false);
    }

    /// <summary>
    /// As with the menu, no script message runs until this method returns; the 26 level layouts
    /// built at its end all start inactive.
    /// </summary>
    static void BuildLevel1()
    {
        Clear();
        var manager = Make("GameplayManager");
        var gameplay = manager.AddComponent<Gameplay_Script_Handler>();
        // The gameplay handler, timer and daylight scripts share one object.
        var timer = manager.AddComponent<TimeScript>();
        var daylight = manager.AddComponent<LevelTimer_System>();
        var sound = gameplay.soundManagerGamePlayHandler = Make("SoundManager").AddComponent<soundManagerGamePlay>();
        Sounds(gameplay);
        Sounds(sound);
        timer.TimerText = Label("TimerText", null);
        timer.TimerVal = 300f;
        timer.mm_ss = true;
        // The timer starts at 300 seconds, shown as minutes and seconds, and starts stopped.
        timer.Stop = true;
        daylight.directionalLight = Make("Sun");
        daylight.directionalLight.AddComponent<Light>();
        daylight.directionalLight_Rotation_TimingLevel = 5f;
        daylight.dividingFactor = 0.5f;
        daylight.factor_ForIntensity = 0.001f;
        gameplay.lts = daylight;
        gameplay.skyboxrotation = true;
        gameplay.totalCamerasUsed_MainCameras = 3;
        // Of the three main cameras only the first starts active; each carries its own
        // AudioListener.
        gameplay.main_camera = Camera("Camera1", true);
        gameplay.second_camera = Camera("Camera2", false);
        gameplay.third_camera = Camera("Camera3", false);
        gameplay.camPos = Make("CamPos");
        gameplay.LevelProps = new[] { Make("Props1"), Make("Props2"), Make("Props3") };

        var objective = gameplay.objective_dailoug = Make("ObjectiveDialog", null, false);
        Make("ObjectiveTitle", objective);
        Label("ObjectiveText", Make("ObjectivePanel", objective));
        Button("OkButton", objective, gameplay.Ok_dailoug_pressed);
        // The order counts: BuildLevel hands gp[3], the ResetButton, to each level as its reset
        // button.
        var gp = new[]
        {
            gameplay.gp_1 = Button("CameraButton", null, gameplay.change_camera_prespective),
            gameplay.gp_2 = Button("PauseButton", null, gameplay.pause_game_play),
            gameplay.gp_3 = Button("HornButton", null, gameplay.HornSoundClicked),
            gameplay.gp_4 = Button("ResetButton", null, gameplay.ResetJeep),
        };
        var pause = gameplay.pause_dailoug = Make("PauseDialog", null, false);
        Button("ResumeButton", pause, gameplay.resume_game_play);
        Button("SettingsOkButton", pause, gameplay.resume_on_settings);
        Button("RestartButton", pause, gameplay.restart_game_play);
        Button("HomeButton", pause, gameplay.home);
        var fail = gameplay.level_fail = Make("LevelFail", null, false);
        Button("FailRestartButton", fail, gameplay.restart_game_play);
        Button("FailHomeButton", fail, gameplay.home);
        var rate = gameplay.RateUsDialogue = Make("RateUsDialogue", null, false);
        Button("RateButton", rate, gameplay.RateUsClicked);
        Button("NotNowButton", rate, gameplay.NotNowClicked);
        var complete = gameplay.level_complete = Make("LevelComplete", null, false);
        Button("NextButton", complete, gameplay.next_button_pressed);
        Button("CompleteHomeButton", complete, gameplay.home);
        // The complete screen's rate button shows the RateUsDialogue directly, without a script.
        Button("RateUsButton", complete, () => rate.SetActive(true));

        var truck = gameplay.Truck = Make("Truck");
        truck.AddComponent<Rigidbody>().isKinematic = true;
        // One array of three materials is shared by all three paint scripts; the parts get 1, 2
        // and 5 paint slots.
        var colours = new[] { new Material("Green"), new Material("Desert"), new Material("Black") };
        Paint("TruckBody", truck, 1).AddComponent<truckcolor>().colors = colours;
        Paint("TruckFront", truck, 2).AddComponent<front_BodyColorChange>().colors = colours;
        Paint("TruckSideBar", truck, 5).AddComponent<SideBarColorChange>().colors = colours;

        // The drive controls start hidden under Controls; Find needs an active hierarchy, so press
        // and release answer missing until a script shows Controls.
        var controls = Make("Controls", null, false);
        var tilt = controls.AddComponent<carcontrolbuttonsanim>();
        Sounds(tilt);
        // These handlers take a button object; Control binds each pair to its own button.
        Control("RaceButton", controls, tilt.racedown, tilt.raceup);
        Control("BrakeButton", controls, tilt.breakdown, tilt.breakup);
        Control("LeftButton", controls, tilt.leftbuttondown, tilt.leftbuttonup);
        Control("RightButton", controls, tilt.rightbuttondown, tilt.rightbuttonup);
        Control("HandBrakeButton", controls, tilt.handbrakedown, tilt.handbrakeup);
        var heliControls = Make("HeliControls", null, false);

        // Water's script gets the gameplay handler; an enter command with Water as the trigger
        // sends it OnTriggerEnter.
        Make("Water").AddComponent<Water_TriggreScript>().Gameplay_Script_handler = gameplay;
        Traffic("TrafficCar", 10).AddComponent<TrafficMovementHandler>();
        Traffic("TrafficCar2", 4).AddComponent<trafficcarScript>();
        var ramp = Make("RampTrigger").AddComponent<truckAnimScript>();
        ramp.Ramp = Make("Ramp", null, false);
        ramp.SliderPlane = Make("SliderPlane", null, false);
        Make("SheetTrigger").AddComponent<TrigerSheetCollider>().LiveCharcter = Make("LiveCharacter", null, false);
        Make("SnowTrigger").AddComponent<Snowfalltriger>().SnowFallinghandler = Make("Snow").AddComponent<SnowFalling>();
        // One wheel collider at 30 rpm drives both tires; the second tire also has OnWayPoint set.
        var wheel = Make("WheelCollider").AddComponent<WheelCollider>();
        wheel.rpm = 30f;
        Make("Tire").AddComponent<TireRotation>().Wheel = wheel;
        var waypointTire = Make("WaypointTire").AddComponent<TireRotation>();
        waypointTire.Wheel = wheel;
        waypointTire.OnWayPoint = true;
        Make("Windmill").AddComponent<rotatingyaxis>();
        Make("Sky").AddComponent<skyrotatingscript>();
        var weather = Make("Weather").AddComponent<WeatherSystem>();
        weather.Rain = Make("Rain", null, false);
        // Four weathers in order Sunny, Cloudy, Rainy, Night; the red of each gradient is 0.2
        // times the index, so Night, index 3, gets 0.6.
        weather.weathers = new[] { WeatherSystem.WeatherType.Sunny, WeatherSystem.WeatherType.Cloudy, WeatherSystem.WeatherType.Rainy, WeatherSystem.WeatherType.Night }
            .Select((type, i) => new WeatherSystem.Weather
            {
                weatherType = type,
                skybox = new Material(type + "Sky"),
                skyGradient = new Color(0.2f * i, 0.5f, 0.9f),
                equatorGradient = new Color(0.2f * i, 0.4f, 0.6f),
                groundGradient = new Color(0.2f * i, 0.3f, 0.2f),
            }).ToArray();

        // 26 layouts, Level0 to Level25, so an index into totalLevels equals the level number and
        // HelicopterLevels applies to it directly.
        gameplay.totalLevels = Enumerable.Range(0, 26).Select(n => BuildLevel(n, manager, gp, controls, heliControls)).ToArray();
    }

    // One entry of totalLevels: the level's layout with its LevelsArchitecture, its two parking zones,
    // its spawns, its five vehicles and its RCC camera.
    static GameObject BuildLevel(int n, GameObject manager, GameObject[] gp, GameObject controls, GameObject heliControls)
    {
        // Each layout is a root and starts inactive until a script shows it.
        var level = Make("Level" + n, null, false);
        var layout = level.AddComponent<LevelsArchitecture>();
        layout.timerval = 300f;
        layout.middleparking = HelicopterLevels.Contains(n) ? "Let's fly the helicopter." : "Keep moving ahead to the next destination.";
        layout.cutSceneDelay = 4f;
        layout.GamePlayScript = manager;
        layout.GpButtons = gp;
        layout.resetButton = gp[3];
        layout.Rcccontrol = controls;
        layout.Helicontrol = heliControls;
        layout.Total_Parkings = 2;
        layout.cutScene = Make("CutScene", level);
        layout.SceneStart = Make("SceneStart", level, false);
        layout.truckspawn = Make("TruckSpawn", level).transform;
        layout.truckspawn.position = new Vector3(0f, 0f, -20f);
        layout.trailertruckspawn = Make("TrailerTruckSpawn", level).transform;
        layout.trailertruckspawn.position = new Vector3(40f, 0f, 100f);
        layout.HelicopterSpawnPos = Make("HelicopterSpawn", level);
        layout.HelicopterSpawnPos.transform.position = new Vector3(80f, 20f, 100f);
        // The order fixes the roles: index 0, ArmyTruck, is also Truck, and index 1, Jeep, is also
        // jeep.
        layout.vehicle = new[] { "ArmyTruck", "Jeep", "TrailerTruck", "Tank", "TankTruck" }.Select(name => Vehicle(name, level)).ToArray();
        layout.Truck = layout.vehicle[0];
        layout.jeep = layout.vehicle[1];
        layout.DummyTruck = Make("DummyTruck", level);
        layout.DummyHeli = Make("DummyHeli", level);
        layout.HelicopterData = Make("HelicopterData", level, false);
        // HeliModal is tagged Player but sits under the inactive HelicopterData, so FindWithTag
        // misses it until that is shown.
        layout.HeliModal = Make("HeliModal", layout.HelicopterData, true, "Player");
        layout.Helicopter = Make("Helicopter", level);
        Make("HelicopterCamera", layout.Helicopter, false);
        layout.HeliSound = Make("HeliSound", level);
        layout.HeliArrow = Make("HeliArrow", level);
        layout.HeliArrow.AddComponent<LookAtTargetController>();
        layout.arrow = Make("Arrow", level);
        layout.arrow.AddComponent<Arrowm>();
        layout.RcMainCam = Make("RCCCamera", level, false);
        layout.RcMainCam.AddComponent<RCC_Camera>();
        // The camera tagged MainCamera sits two levels deep inside the inactive RCCCamera.
        Make("RCCMainCamera", Make("RCCPivot", layout.RcMainCam), true, "MainCamera").AddComponent<Camera>();
        layout.ParkingObjects = new GameObject[2];
        // Two zones at z 100 and 200, and only the second is marked last; each bar is a child of
        // the level, not of its zone, and starts inactive and empty.
        for (int i = 0; i < 2; i++)
        {
            var zone = layout.ParkingObjects[i] = Make("Parking" + (i + 1), level, false);
            zone.transform.position = new Vector3(0f, 0f, 100f * (i + 1));
            var parking = zone.AddComponent<Parking>();
            parking.last = i == 1;
            parking.ParkingBar = Make("ParkingBar" + (i + 1), level, false);
            parking.ParkingBar.AddComponent<Image>().fillAmount = 0f;
        }
        return level;
    }

    static GameObject Vehicle(string name, GameObject level)
    {
        // Every vehicle is tagged Player and starts inactive, so FindWithTag("Player") finds none
        // of them until a script shows one.
        var vehicle = Make(name, level, false, "Player");
        vehicle.AddComponent<Rigidbody>();
        vehicle.AddComponent<RCC_CarControllerV3>();
        // Eight plain children per vehicle, named ArmyTruckPart0 to ArmyTruckPart7 for the first.
        for (int i = 0; i < 8; i++) Make(name + "Part" + i, vehicle);
        return vehicle;
    }

    static GameObject Traffic(string name, int wheels)
    {
        var car = Make(name);
        var path = car.AddComponent<SWS.splineMove>();
        // Two waypoints, roots of their own: the first at the origin, the second 100 units along
        // x.
        path.waypoints = new[] { Make(name + "Waypoint1").transform, Make(name + "Waypoint2").transform };
        path.waypoints[1].position = new Vector3(100f, 0f, 0f);
        var body = Make(name + "Wheels", car);
        // Every wheel gets an Animation that is told to play while the scene is still building.
        for (int i = 0; i < wheels; i++) Make(name + "Wheel" + i, body).AddComponent<Animation>().Play();
        return car;
    }

    /// <summary>
    /// New objects are active, so SetActive(true) returns at once; SetActive(false) calls
    /// Engine.Refresh, which does nothing while a scene builds.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static GameObject Button(string name, GameObject parent, Action onClick, bool active = true)
    {
        // The click is registered even for an inactive button; Run reaches it only once Find can
        // see it.
        var go = Make(name, parent, active);
        go.AddComponent<Button>();
        clicks[go] = onClick;
        return go;
    }

    static void Control(string name, GameObject parent, Action<GameObject> down, Action<GameObject> up)
    {
        var go = Make(name, parent);
        // Each closure binds the button object, so the handler is told which control fired.
        controls[go] = (() => down(go), () => up(go));
    }

    static Slider Slide(string name, GameObject parent, Action<float> changed)
    {
        var go = Make(name, parent);
        slides[go] = changed;
        return go.AddComponent<Slider>();
    }

    static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    static GameObject Camera(string name, bool active)
    {
        var go = Make(name, null, active);
        go.AddComponent<Camera>();
        go.AddComponent<AudioListener>();
        return go;
    }

    static GameObject Paint(string name, GameObject parent, int slots)
    {
        var go = Make(name, parent);
        // Each slot gets a separate Material object.
        go.AddComponent<Renderer>().materials = Enumerable.Range(0, slots).Select(i => new Material("Paint")).ToArray();
        return go;
    }

    // Gives each AudioSource field of the script a source of its own on the script's object.
    static void Sounds(MonoBehaviour script)
    {
        // GetFields without flags returns only public fields, so a non-public AudioSource field
        // gets nothing here.
        foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(AudioSource)))
            field.SetValue(script, script.gameObject.AddComponent<AudioSource>());
    }

    static void Clear()
    {
        clicks.Clear();
        controls.Clear();
        slides.Clear();
    }
}
