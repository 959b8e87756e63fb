/*
 * Checks the gameplay scene from the player's side by sending Game commands (wait, click, enter
 * and exit a trigger, key, press, release) and then reading which objects are shown, their
 * components, PlayerPrefs and the printed log. Each test starts from Game.Level or Game.Playing,
 * and both reopen a fresh install first, so a test can overwrite saved values or timer values and
 * still run several levels in a row. A test that changes a process-wide static, such as
 * SystemInfo.graphicsMemorySize, restores it in a finally block so that later tests read the
 * default again.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
    static string Objective => Game.Get<Text>("ObjectiveText").text;

    /// <summary>
    /// Joins the names of the part's materials in slot order, for example "Paint Desert" for two
    /// slots; this relies on the materials keeping the names they were given.
    /// </summary>
    static string Paints(string part) => string.Join(" ", Game.Get<Renderer>(part).materials.Select(m => m.name));

    [Fact]
    public void ALevelStartsWithItsCutSceneThenItsVehicleObjectiveAndControls()
    {
        var log = Game.Level(1);
        Assert.Contains("Analytics: started Level 1", log);
        // Exactly one of the three prop sets may be active in a level.
        Assert.Single(Game.ShownOf("Props1", "Props2", "Props3"));
        Assert.True(Game.Get<soundManagerGamePlay>("SoundManager").gp.isPlaying);
        // The timing is checked at both edges: at 3.9 s only the cut scene is up, and by 4.1 s it
        // has given way to SceneStart and the truck.
        Game.Do("wait 3.9");
        Assert.Equal(new[] { "CutScene" }, Game.ShownOf("CutScene", "SceneStart", "ArmyTruck"));
        Game.Do("wait 0.2");
        Assert.Equal(new[] { "SceneStart", "ArmyTruck" }, Game.ShownOf("CutScene", "SceneStart", "ArmyTruck"));
        Assert.Same(Game.Find("ArmyTruck"), Game.Get<RCC_Camera>("RCCCamera").playerCar);
        Assert.Equal(Game.Find("TruckSpawn").transform.position, Game.Find("ArmyTruck").transform.position);
        // At the default graphics memory of 1024 the far clip plane is expected to be 500.
        Assert.Equal(500f, Game.Get<Camera>("RCCMainCamera").farClipPlane);
        // The objective appears by about 6 s, while the driving controls follow a second later, by
        // about 7 s.
        Game.Do("wait 2");
        Assert.Equal("嘿学员!\n用你的重型卡车把军用货物运送到陆军基地。", Objective);
        Assert.False(Game.Shown("Controls"));
        Game.Do("wait 1");
        Assert.Equal(new[] { "Controls", "CameraButton", "ResetButton" }, Game.ShownOf("Controls", "CameraButton", "ResetButton"));
    }

    [Fact]
    public void EveryLevelStartsWithTheVehicleOfItsGroupAndItsObjective()
    {
        // Groups by level number: the levels listed in trucks start in the ArmyTruck, those in
        // tanks start in the Tank, 21 starts in the TankTruck and every other level starts in the
        // Jeep, so level 4, for example, expects the Jeep.
        int[] trucks = { 1, 8, 12, 15, 16, 24 }, tanks = { 5, 17, 20 };
        for (int n = 1; n <= 25; n++)
        {
            Game.Level(n);
            // Seven seconds gets past the cut scene, so the start vehicle and the objective dialog
            // are both up when they are read.
            Game.Do("wait 7");
            string vehicle = trucks.Contains(n) ? "ArmyTruck" : tanks.Contains(n) ? "Tank" : n == 21 ? "TankTruck" : "Jeep";
            Assert.Equal(new[] { vehicle }, Game.Vehicles());
            Assert.Same(Game.Find(vehicle), Game.Get<RCC_Camera>("RCCCamera").playerCar);
            Assert.True(Game.Shown("ObjectiveDialog"));
            if (n == 21) Assert.Equal(" 是时候把军队集结到另一个军事基地了。", Objective);
        }
    }

    [Fact]
    public void TheFarClipPlaneFollowsTheGraphicsMemory()
    {
        try
        {
            // Each pair is a memory size and its expected clip: 256 gives 250, 257 gives 1000 and
            // 258 gives 500.
            foreach (var (memory, clip) in new[] { (256, 250f), (257, 1000f), (258, 500f) })
            {
                SystemInfo.graphicsMemorySize = memory;
                Game.Level(8);
                Assert.Equal(clip, Game.Get<Camera>("RCCMainCamera").farClipPlane);
            }
        }
        finally
        {
            // Without this reset, the later tests would run with whatever memory size the loop set
            // last.
            SystemInfo.graphicsMemorySize = 1024;
        }
    }

    [Fact]
    public void OkClosesTheObjectiveStartsTheTimerAndReleasesTheTruck()
    {
        Game.Level(1);
        Game.Do("wait 7");
        var gameplay = Game.Get<Gameplay_Script_Handler>("GameplayManager");
        // While the objective dialog is open, the timer is stopped and the truck is held
        // kinematic.
        Assert.True(gameplay.GetComponent<TimeScript>().Stop && gameplay.Truck.GetComponent<Rigidbody>().isKinematic);
        Game.Do("click OkButton");
        Assert.False(Game.Shown("ObjectiveDialog"));
        Assert.False(gameplay.GetComponent<TimeScript>().Stop || gameplay.Truck.GetComponent<Rigidbody>().isKinematic);
        // The main camera reference is only picked up about a second after OK, so it is still null
        // immediately after the click.
        Assert.Null(gameplay.Rcc_maincamera);
        Game.Do("wait 1");
        Assert.Same(Game.Find("RCCMainCamera"), gameplay.Rcc_maincamera);
        // The reset button shows for only a moment: it is visible 1 s after OK and gone by 2 s.
        Assert.True(Game.Shown("ResetButton"));
        Game.Do("wait 1");
        Assert.False(Game.Shown("ResetButton"));
        Assert.False(gameplay.lts.limitTill_now);
        Game.Do("wait 3");
        Assert.True(gameplay.lts.limitTill_now);
    }

    [Fact]
    public void TheTimerCountsDownInMinutesAndSecondsStopsForAnObjectiveAndFailsAtZero()
    {
        // Playing(8) reads the timer one second after OK, and the display shows 04:59, so the
        // timer starts at 300 s and formats as minutes:seconds.
        var timer = Game.Playing(8).GetComponent<TimeScript>();
        Assert.Equal("04:59", timer.TimerText.text);
        // Setting 66 s and then waiting 1 s gives 65 s, which shows as 01:05.
        timer.TimerVal = 66;
        Game.Do("wait 1");
        Assert.Equal("01:05", timer.TimerText.text);
        // The zone takes about 2 s to fill, then its objective dialog stops the clock, so 65 s
        // drops only to 63 s across the 3 s wait.
        Game.Do("enter Parking1 ArmyTruck", "wait 3");
        Assert.True(Game.Shown("ObjectiveDialog"));
        Assert.Equal("01:03", timer.TimerText.text);
        Game.Do("click OkButton");
        // At 2 s the level has not failed after one second, and it fails once the count reaches
        // zero after the second.
        timer.TimerVal = 2;
        Game.Do("wait 1");
        Assert.False(Game.Shown("LevelFail"));
        Game.Do("wait 1");
        Assert.True(Game.Shown("LevelFail"));
    }

    [Fact]
    public void ParkingFillsTheBarHandsOnToTheNextZoneAndVehicleThenCompletesTheLevel()
    {
        Game.Playing(4);
        Game.Do("enter Parking1 Jeep", "wait 1");
        // About half full after 1 s in the zone, so the bar fills in about 2 s of continuous
        // parking.
        Assert.InRange(Game.Get<Image>("ParkingBar1").fillAmount, 0.45f, 0.55f);
        // Leaving the zone hides the bar, and a later stay of 2.2 s still completes the zone.
        Game.Do("exit Parking1 Jeep");
        Assert.False(Game.Shown("ParkingBar1"));
        Game.Do("enter Parking1 Jeep", "wait 2.2");
        Assert.Equal("继续前进到下一个目的地。", Objective);
        // Finishing the middle zone hides it, its bar, the reset button and DummyTruck, so only
        // Parking2 remains as a target.
        Assert.Equal(new[] { "Parking2" }, Game.ShownOf("Parking1", "Parking2", "ParkingBar1", "ResetButton", "DummyTruck"));
        Assert.Same(Game.Find("Parking2").transform, Game.Get<LookAtTargetController>("HeliArrow").Target);
        Assert.Equal(new[] { "TrailerTruck" }, Game.Vehicles());
        Assert.Same(Game.Find("TrailerTruck"), Game.Get<RCC_Camera>("RCCCamera").playerCar);
        Assert.Equal(Game.Find("TrailerTruckSpawn").transform.position, Game.Find("TrailerTruck").transform.position);
        Game.Do("click OkButton", "enter Parking2 TrailerTruck", "wait 2.2");
        // The last zone completes the level about a second after the bar fills: nothing is shown
        // at 2.2 s, and LevelComplete is shown by 3.2 s.
        Assert.False(Game.Shown("LevelComplete"));
        Game.Do("wait 1");
        Assert.True(Game.Shown("LevelComplete"));
    }

    [Fact]
    public void AMiddleZoneSwapsToTheVehicleOfTheLevelsGroup()
    {
        // In the tank group (level 5), the middle zone swaps the Tank for the TankTruck.
        Game.Playing(5);
        Game.Do("enter Parking1 Tank", "wait 2.2");
        Assert.Equal(new[] { "TankTruck" }, Game.Vehicles());

        Game.Playing(3);
        Game.Do("enter Parking1 Jeep", "wait 2.2");
        // Level 3 first changes the objective text, and only one second later it swaps the Jeep
        // for the helicopter, its camera and its controls, hiding the ground controls and the RCC
        // camera.
        Assert.Equal("让我们驾驶直升机吧。", Objective);
        Assert.Equal(new[] { "Jeep" }, Game.Vehicles());
        Game.Do("wait 1");
        Assert.Empty(Game.Vehicles());
        Assert.Equal(new[] { "HeliModal", "HelicopterCamera", "HeliControls" }, Game.ShownOf("HeliModal", "HelicopterCamera", "HeliControls", "Controls", "RCCCamera", "DummyHeli"));
        Assert.Equal(Game.Find("HelicopterSpawn").transform.position, Game.Find("HeliModal").transform.position);

        // Level 2 keeps the Jeep after the middle zone and brings back the reset button and the
        // second zone.
        Game.Playing(2);
        Game.Do("enter Parking1 Jeep", "wait 3.2");
        Assert.Equal(new[] { "Jeep" }, Game.Vehicles());
        Assert.True(Game.Shown("ResetButton") && Game.Shown("Parking2"));
    }

    [Fact]
    public void CompletingALevelGivesXpUnlocksTheNextAndShowsTheCompleteScreen()
    {
        Game.Playing(2);
        PlayerPrefs.SetInt("unlockLevel", 2);
        PlayerPrefs.SetInt("XP", 100);
        var log = Game.Finish("Jeep", "Jeep");
        Assert.True(Game.Shown("LevelComplete"));
        // XP goes from 100 to 600 (plus 500 for the level), and because level 2 was the newest
        // unlocked level, unlockLevel rises from 2 to 3.
        Assert.Equal((600, 3), (PlayerPrefs.GetInt("XP"), PlayerPrefs.GetInt("unlockLevel")));
        Assert.Contains("Vibrate", log);
        Assert.Contains("Analytics: completed Level  2", log);
        Assert.True(Game.Get<soundManagerGamePlay>("SoundManager").levelComplete.isPlaying);
    }

    [Fact]
    public void OnlyTheNewestLevelUnlocksTheNextAndNeverPast25()
    {
        var gameplay = Game.Playing(2);
        // Finishing level 2 while level 5 is already unlocked leaves unlockLevel at 5, and
        // finishing level 25 leaves it at 25.
        PlayerPrefs.SetInt("unlockLevel", 5);
        gameplay.level_complete_dailoug();
        Assert.Equal(5, PlayerPrefs.GetInt("unlockLevel"));
        gameplay = Game.Playing(25);
        gameplay.level_complete_dailoug();
        Assert.Equal(25, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void FallingInWaterFailsTheLevelWithAnAdTwoSecondsLater()
    {
        var gameplay = Game.Playing(9);
        var log = Game.Do("enter Water Jeep");
        // Falling in the water fails the level at once and freezes the vehicle.
        Assert.True(Game.Shown("LevelFail") && gameplay.Truck.GetComponent<Rigidbody>().isKinematic);
        Assert.Contains("Vibrate", log);
        Assert.Contains("Analytics: failed Level 9", log);
        Assert.True(gameplay.soundManagerGamePlayHandler.levelFail.isPlaying);
        // The banner ad comes between 1.9 s and 2.1 s after the fail.
        Assert.DoesNotContain("big banner", Game.Do("wait 1.9"));
        Assert.Contains("Ads: show big banner Right", Game.Do("wait 0.2"));
    }

    [Fact]
    public void FailAndCompleteFireOnceBetweenThem()
    {
        var gameplay = Game.Playing(9);
        // A second fall after leaving the water and a complete call after the fail all change
        // nothing: one failed event, no complete screen, no XP.
        var log = Game.Do("enter Water Jeep", "exit Water Jeep", "enter Water Jeep");
        gameplay.level_complete_dailoug();
        Assert.Single(Regex.Matches(log, "Analytics: failed"));
        Assert.False(Game.Shown("LevelComplete"));
        Assert.Equal(0, PlayerPrefs.GetInt("XP"));

        // The reverse also holds: completing twice pays 500 XP once, and a later fall does not
        // fail the level.
        gameplay = Game.Playing(9);
        gameplay.level_complete_dailoug();
        gameplay.level_complete_dailoug();
        Game.Do("enter Water Jeep");
        Assert.False(Game.Shown("LevelFail"));
        Assert.Equal(500, PlayerPrefs.GetInt("XP"));
    }

    [Fact]
    public void PauseAllButStopsTheGameResumesRestartAndHomeLoadTheirScenes()
    {
        var gameplay = Game.Playing(8);
        Game.Do("click PauseButton");
        Assert.True(Game.Shown("PauseDialog") && gameplay.Truck.GetComponent<Rigidbody>().isKinematic);
        // Pausing sets the time scale to 0.00001 rather than zero, disables every audio listener
        // and holds the truck, and the timer text stays the same across the 3 s wait.
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.All(gameplay.audio, listener => Assert.False(listener.enabled));
        string time = gameplay.GetComponent<TimeScript>().TimerText.text;
        Game.Do("wait 3");
        Assert.Equal(time, gameplay.GetComponent<TimeScript>().TimerText.text);
        // Escape reopens the pause dialog each time, and both ResumeButton and SettingsOkButton
        // restore a time scale of 1 and the listeners.
        foreach (var resume in new[] { "ResumeButton", "SettingsOkButton" })
        {
            Game.Do("key Escape", "click " + resume);
            Assert.False(Game.Shown("PauseDialog") || gameplay.Truck.GetComponent<Rigidbody>().isKinematic);
            Assert.Equal(1f, Time.timeScale);
            Assert.All(gameplay.audio, listener => Assert.True(listener.enabled));
        }
        // Restart reloads level 8 with the ArmyTruck shown and the pause dialog closed.
        Game.Do("key Escape", "click RestartButton");
        Assert.Equal(new[] { "Level8", "ArmyTruck" }, Game.ShownOf("Level8", "PauseDialog", "ArmyTruck"));
        Game.Do("wait 2.1", "key Escape", "click HomeButton");
        Assert.Equal("Main_Menu", Game.Scene);
    }

    [Fact]
    public void NextLoadsTheFollowingLevelAndLevel1AfterLevel25()
    {
        // The pairs trace Next: level 24 goes to 25, and level 25 wraps to 1; each writes
        // Selected_level and shows that level.
        foreach (var (level, next) in new[] { (24, 25), (25, 1) })
        {
            Game.Playing(level).level_complete_dailoug();
            Game.Do("click NextButton");
            Assert.Equal(next, PlayerPrefs.GetInt("Selected_level"));
            Assert.True(Game.Shown("Level" + next));
        }
    }

    [Fact]
    public void TheCameraButtonCyclesTheCamerasWithAnAdEveryThirdPress()
    {
        Game.Playing(9);
        string cameras = "";
        int ads = 0;
        for (int i = 0; i < 3; i++)
        {
            // Over three presses the cameras go from Camera2 to Camera3 and back to Camera1, and
            // inner ads are counted across all three, expecting exactly one.
            ads += Regex.Matches(Game.Do("click CameraButton"), "inner ad").Count;
            cameras += string.Join("", Game.ShownOf("Camera1", "Camera2", "Camera3")) + " ";
        }
        Assert.Equal("Camera2 Camera3 Camera1 ", cameras);
        Assert.Equal(1, ads);
    }

    [Fact]
    public void ResetPutsTheCurrentVehicleBackOnItsWheels()
    {
        Game.Playing(9);
        var jeep = Game.Find("Jeep").transform;
        // Reset keeps the 30 degree heading and zeroes the 80 and 40 degree tilts.
        jeep.eulerAngles = new Vector3(80f, 30f, 40f);
        Game.Do("click ResetButton");
        Assert.Equal(new Vector3(0f, 30f, 0f), jeep.eulerAngles);
    }

    [Fact]
    public void TheHornSoundsAndTheRateUsDialogOpensTheStorePageOrCloses()
    {
        var gameplay = Game.Playing(9);
        Game.Do("click HornButton");
        Assert.True(gameplay.HornSound.isPlaying);
        gameplay.level_complete_dailoug();
        Game.Do("click RateUsButton");
        // The store link is ConsoliAds' RateUsURL with &hl=en appended, and rating closes the
        // dialog while leaving LevelComplete shown.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.armytransport&hl=en", Game.Do("click RateButton"));
        Assert.Equal(new[] { "LevelComplete" }, Game.ShownOf("RateUsDialogue", "LevelComplete"));
        Game.Do("click RateUsButton", "click NotNowButton");
        Assert.Equal(new[] { "LevelComplete" }, Game.ShownOf("RateUsDialogue", "LevelComplete"));
    }

    [Fact]
    public void TrafficStopsWhileThePlayerTouchesItAndDrivesOnWhenItLeaves()
    {
        Game.Playing(9);
        foreach (var car in new[] { "TrafficCar", "TrafficCar2" })
        {
            // The wheel animations sit under the car's first child, and they stop, along with the
            // car itself, while the Jeep stays in its trigger.
            var wheels = Game.Find(car).transform.GetChild(0).GetComponentsInChildren<Animation>();
            var at = Game.Find(car).transform.position;
            Game.Do("enter " + car + " Jeep", "wait 1");
            Assert.Equal(at, Game.Find(car).transform.position);
            Assert.All(wheels, wheel => Assert.False(wheel.isPlaying));
            Game.Do("exit " + car + " Jeep", "wait 1");
            Assert.NotEqual(at, Game.Find(car).transform.position);
            Assert.All(wheels, wheel => Assert.True(wheel.isPlaying));
        }
    }

    [Fact]
    public void TriggerPropsShowTheRampAndTheLiveCharacter()
    {
        Game.Playing(9);
        Game.Do("enter RampTrigger Jeep", "enter SheetTrigger Jeep");
        // The ramp trigger hides itself when it shows the ramp and slider plane, and the sheet
        // trigger brings out the live character.
        Assert.Equal(new[] { "Ramp", "SliderPlane", "LiveCharacter" }, Game.ShownOf("RampTrigger", "Ramp", "SliderPlane", "LiveCharacter"));
    }

    [Fact]
    public void TheTruckTakesTheSelectedTrucksColour()
    {
        Game.Open();
        PlayerPrefs.SetInt("TruckSelected", 1);
        Game.Do("click PlayButton", "click LevelButton1");
        // With TruckSelected 1, the last material slot of each part becomes Desert and the Paint
        // slots before it stay, for example Paint, Paint, Paint, Paint, Desert on the side bar.
        Assert.Equal("Desert", Paints("TruckBody"));
        Assert.Equal("Paint Desert", Paints("TruckFront"));
        Assert.Equal("Paint Paint Paint Paint Desert", Paints("TruckSideBar"));
    }

    [Fact]
    public void TheWeatherSetsTheSkyAndRainsOnlyWhenRainy()
    {
        Game.Level(8);
        var system = Game.Get<WeatherSystem>("Weather");
        // The weather in use is found through the skybox it set; its ground gradient becomes the
        // ambient ground colour, and rain shows only for the Rainy type.
        var weather = system.weathers.Single(w => w.skybox == RenderSettings.skybox);
        Assert.Equal(weather.groundGradient, RenderSettings.ambientGroundColor);
        Assert.Equal(weather.weatherType == WeatherSystem.WeatherType.Rainy, Game.Shown("Rain"));
        // Narrowing the list to the third entry and calling Start again must give RainySky with
        // rain shown.
        system.weathers = new[] { system.weathers[2] };
        system.Start();
        Assert.Equal(("RainySky", true), (RenderSettings.skybox.name, Game.Shown("Rain")));
    }

    [Fact]
    public void TyresPropsSkyAndSunTurnAndTheControlsTilt()
    {
        var gameplay = Game.Playing(8);
        var tire = Game.Find("Tire").transform;
        var windmill = Game.Find("Windmill").transform;
        float tireAt = tire.eulerAngles.x, windmillAt = windmill.eulerAngles.y, skyAt = Game.Find("Sky").transform.eulerAngles.z;
        Game.Do("wait 1");
        // Adding 360 and taking the result modulo 360 handles wrap-around, for example 350 to 170
        // gives (170 − 350 + 360) % 360 = 180, so the tyre turns about 180 degrees a second.
        Assert.InRange((tire.eulerAngles.x - tireAt + 360f) % 360f, 175f, 185f);
        // In one second the windmill turns exactly 50 degrees and the sky turns about 0.5 degrees.
        Assert.Equal(50f, windmill.eulerAngles.y - windmillAt);
        Assert.InRange(Game.Find("Sky").transform.eulerAngles.z - skyAt, 0.49f, 0.51f);
        var waypointTire = Game.Get<TireRotation>("WaypointTire");
        // After StopWayPoint the waypoint tyre still spins at about 180 degrees a second.
        waypointTire.StopWayPoint();
        float waypointAt = waypointTire.transform.eulerAngles.x;
        Game.Do("wait 1");
        Assert.InRange((waypointTire.transform.eulerAngles.x - waypointAt + 360f) % 360f, 175f, 185f);
        Game.Do("wait 3");
        Assert.True(gameplay.lts.directionalLight.transform.eulerAngles.x > 0f);
        Assert.NotEqual(1f, gameplay.lts.directionalLight.GetComponent<Light>().intensity);
        // Holding the buttons tilts RaceButton to 45 on x and HandBrakeButton to 345 on z, and the
        // handbrake sound plays; releasing RaceButton brings it back to 0 within a second.
        Game.Do("press RaceButton", "press HandBrakeButton", "wait 1");
        Assert.Equal(45f, Game.Find("RaceButton").transform.eulerAngles.x);
        Assert.Equal(345f, Game.Find("HandBrakeButton").transform.eulerAngles.z);
        Assert.True(Game.Get<carcontrolbuttonsanim>("Controls").HandBrakeSound.isPlaying);
        Game.Do("release RaceButton", "wait 1");
        Assert.Equal(0f, Game.Find("RaceButton").transform.eulerAngles.x);
        var sun = gameplay.lts.directionalLight.GetComponent<Light>();
        // After about 200 more seconds the sun's intensity is expected to fall from one second to
        // the next.
        Game.Do("wait 200");
        float afterNoon = sun.intensity;
        Game.Do("wait 1");
        Assert.True(sun.intensity < afterNoon);
    }
}
