/*
 * Drives the game's main menu, level selection, truck selection, settings, store and dialogs
 * through a scripted player, then checks saved preferences, shown objects, the active scene and
 * which music plays. Each test starts with Game.Open and sends clicks, keys, slider moves and
 * waits as text commands through Game.Do, whose returned log is searched for ad, store and OpenURL
 * lines. Preferences set before Player.Start are what the menu's start-up is expected to read.
 * Store answers count as unpaid unless GSSInAppPurchases.answersPaid is set.
 */
using System.Collections.Generic;
using System.Linq;
using com.mycompany.game.iap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// An expression-bodied property, so every access looks the SoundManager up again in whatever
    /// scene is open.
    /// </summary>
    static soundManagerGamePlay Sound => Game.Get<soundManagerGamePlay>("SoundManager");

    [Fact]
    public void ThePlayerStartsOnTheMainMenu()
    {
        Game.Open();
        Assert.Equal("Main_Menu", Game.Scene);
        // The look output must hold MainMenu on its own indented line. A click on a name that no
        // active object carries answers with a message instead of acting.
        Assert.Contains("\n  MainMenu\n", Player.Run("look"));
        Assert.Equal("nothing active is named Nowhere", Player.Run("click Nowhere"));
    }

    [Fact]
    public void OpeningTheMenuPlaysItsMusicAtTheSavedVolumeAndHidesWhatIsBought()
    {
        Game.Open();
        // Set before Player.Start so start-up picks them up: music 0.4, effects 0.3 and ads
        // removed.
        PlayerPrefs.SetFloat("MusicValue", 0.4f);
        PlayerPrefs.SetFloat("FXValue", 0.3f);
        PlayerPrefs.SetInt("RemoveAds", 1);
        Player.Start();
        Assert.True(Sound.MainMenuMusic.isPlaying && Sound.HeliSound.isPlaying);
        // The helicopter sound follows the music volume of 0.4, not the effects volume of 0.3.
        Assert.Equal(0.4f, Sound.HeliSound.volume);
        Assert.Equal((0.4f, 0.3f), (Sound.musicBar.value, Sound.soundBar.value));
        // With RemoveAds at 1, the remove-ads and unlock-everything buttons are both hidden.
        Assert.Equal(new[] { "PlayButton", "ConsoliAdsPrefab" }, Game.ShownOf("PlayButton", "RemoveAdsButton", "UnlockEverythingButton", "ConsoliAdsPrefab"));
        // Zero scale is checked straight after start, with no wait in between.
        Assert.Equal(Vector3.zero, Game.Find("MM_Logo").transform.localScale);
        Assert.Equal(Vector3.zero, Game.Find("AbousButton").transform.localScale);
        Assert.False(GameConstants.GameJustStarted);
    }

    [Fact]
    public void TheUnlockAllPopupShowsOnEverySecondOpeningUntilBought()
    {
        Game.Open();
        // Entry 0 is the state after Game.Open, and each Player.Start adds one more.
        var shown = new List<bool> { Game.Shown("UnlockAllPopup") };
        for (int i = 0; i < 3; i++)
        {
            Player.Start();
            shown.Add(Game.Shown("UnlockAllPopup"));
        }
        // The popup alternates: hidden on the first and third openings, shown on the second and
        // fourth.
        Assert.Equal(new[] { false, true, false, true }, shown);
        PlayerPrefs.SetInt("unlockallpopup", 1);
        // Two starts cover both the shown and the hidden turn, so a hidden popup here comes from
        // the unlockallpopup flag alone.
        Player.Start();
        Player.Start();
        Assert.False(Game.Shown("UnlockAllPopup"));
    }

    [Fact]
    public void PlayShowsTheLevelsUpToTheUnlockedOneOpenAndBackReturnsToTheMenu()
    {
        Game.Open();
        // With unlockLevel at 3, buttons 1 to 3 must be interactable with their locks hidden, and
        // 4 to 25 stay locked.
        PlayerPrefs.SetInt("unlockLevel", 3);
        Game.Do("click PlayButton");
        var open = Enumerable.Range(1, 25).Where(n => Game.Get<Button>("LevelButton" + n).interactable);
        var unlocked = Enumerable.Range(1, 25).Where(n => !Game.Shown("Lock" + n));
        Assert.Equal(new[] { 1, 2, 3 }, open);
        Assert.Equal(new[] { 1, 2, 3 }, unlocked);
        Assert.Equal(new[] { "LevelSelection", "UnlockAllButton" }, Game.ShownOf("MainMenu", "LevelSelection", "UnlockAllButton"));
        // Level selection swaps the menu music for the selection music, and Back swaps it back.
        Assert.True(Sound.SelectionScreenMusic.isPlaying && !Sound.MainMenuMusic.isPlaying);
        Game.Do("click BackButton");
        Assert.Equal(new[] { "MainMenu" }, Game.ShownOf("MainMenu", "LevelSelection"));
        Assert.True(Sound.MainMenuMusic.isPlaying && !Sound.SelectionScreenMusic.isPlaying);
    }

    [Fact]
    public void ALockedLevelsButtonIgnoresATap()
    {
        Game.Open();
        // At the default unlock level of 1, button 2 is locked, so the tap neither changes the
        // scene nor stores a selection.
        Game.Do("click PlayButton", "click LevelButton2");
        Assert.Equal("Main_Menu", Game.Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("Selected_level"));
    }

    [Fact]
    public void PlayingALevelSavesItAndLoadsItInLevel1()
    {
        Game.Open();
        Game.Do("click PlayButton", "click LevelButton1");
        Assert.Equal(1, PlayerPrefs.GetInt("Selected_level"));
        // Level1 is the scene that hosts the chosen level, whose own object is shown inside it.
        Assert.Equal("Level1", Game.Scene);
        Assert.True(Game.Shown("Level1"));
        // A level chosen from an open button is not marked as a video level.
        Assert.False(GameConstants.isWatchVideoPlayLevel);
    }

    [Fact]
    public void ALockedLevelPlaysAfterItsVideoAsAVideoLevelWhoseNextButtonLeadsHome()
    {
        Game.Open();
        // Tapping a lock plays a rewarded video, then loads level 7 inside the Level1 scene and
        // marks it as a video level.
        Assert.Contains("rewarded video watched", Game.Do("click PlayButton", "click Lock7"));
        Assert.Equal("Level1", Game.Scene);
        Assert.True(Game.Shown("Level7") && GameConstants.isWatchVideoPlayLevel);
        Game.Do("wait 7", "click OkButton");
        Game.Finish("Jeep", "TrailerTruck");
        // Finishing a level played for a video leaves unlockLevel at 1, and Next goes to the main
        // menu instead of on to level 8.
        Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel", 1));
        Game.Do("click NextButton");
        Assert.Equal("Main_Menu", Game.Scene);
    }

    [Fact]
    public void UnlockingAllForAVideoUnlocksEveryLevelThroughTheBridgesCallback()
    {
        Game.Open();
        // The unlock-all reward comes through the ad bridge's callback after the video is logged
        // as watched.
        var log = Game.Do("click PlayButton", "click UnlockAllButton");
        Assert.Contains("video ad watched", log);
        // The reward raises unlockLevel to 25, opens the last button, hides the unlock-all button
        // and sets unlockallpopup to 1, which stops the menu popup.
        Assert.Equal(25, PlayerPrefs.GetInt("unlockLevel"));
        Assert.True(Game.Get<Button>("LevelButton25").interactable && !Game.Shown("Lock25"));
        Assert.False(Game.Shown("UnlockAllButton"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlockallpopup"));
    }

    [Fact]
    public void TheStoreAnswersUnpaidSoNothingIsGranted()
    {
        Game.Open();
        var log = Game.Do("click RemoveAdsButton", "click PlayButton", "click UnlockEverythingBuyButton");
        Assert.Contains("removeads not paid", log);
        Assert.Contains("unlockeverything not paid", log);
        // An unpaid answer changes nothing: RemoveAds and unlockeverything sum to 0, and
        // unlockLevel keeps its default of 1.
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds") + PlayerPrefs.GetInt("unlockeverything"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel", 1));
        Game.Do("click BackButton");
        // Back to the menu, the remove-ads button is still offered.
        Assert.True(Game.Shown("RemoveAdsButton"));
    }

    [Fact]
    public void APaidPurchaseGrantsItsProduct()
    {
        Game.Open();
        // Set again in each section before the buying clicks.
        GSSInAppPurchases.answersPaid = true;
        Game.Do("click RemoveAdsButton");
        Assert.False(Game.Shown("RemoveAdsButton"));
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        // With ads removed, Escape no longer logs an ad being shown.
        Assert.DoesNotContain("Ads: show", Game.Do("key Escape"));

        Game.Open();
        // Calling PurchaseSuccessful directly with the unlock-all product id skips the store and
        // must still raise unlockLevel to 25.
        Game.Get<Menus_Script_Handler>("MenuManager").PurchaseSuccessful("com.elritro.offroad.us.army.transport.unlockall");
        Assert.Equal(25, PlayerPrefs.GetInt("unlockLevel"));

        Game.Open();
        GSSInAppPurchases.answersPaid = true;
        Game.Do("click PlayButton", "click UnlockEverythingBuyButton");
        // Unlock-everything grants three things at once: all 25 levels, removal of ads and its own
        // flag.
        Assert.Equal((25, 1, 1), (PlayerPrefs.GetInt("unlockLevel"), PlayerPrefs.GetInt("RemoveAds"), PlayerPrefs.GetInt("unlockeverything")));
        Assert.True(Game.Get<Button>("LevelButton25").interactable);
    }

    [Fact]
    public void SettingsChangeAndSaveTheVolumesAndAboutOpensAndCloses()
    {
        Game.Open();
        Game.Do("click SettingButton");
        // Opening settings plays the click sound.
        Assert.True(Game.Shown("Setting") && Sound.buttonClicked.isPlaying);
        Game.Do("slide MusicSlider 0.25", "slide SoundSlider 0.5");
        // Moving a slider applies the value to the playing music at once and saves MusicValue and
        // FXValue.
        Assert.Equal((0.25f, 0.25f), (Sound.MainMenuMusic.volume, PlayerPrefs.GetFloat("MusicValue")));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("FXValue"));
        Game.Do("click SettingButton");
        // The next click sound plays at the saved effects volume of 0.5.
        Assert.Equal(0.5f, Sound.buttonClicked.volume);
        // The policy button opens its page by URL, which shows in the log.
        Assert.Contains("OpenURL http://studio.example/privacy/", Game.Do("click PolicyButton"));
        Game.Do("click Rate Us");
        Assert.True(Game.Shown("RateUsDialog"));
        // NotNow closes the dialog, settings close, and About opens, leaving only AboutUs shown.
        Game.Do("click NotNowButton", "click SettingCloseButton", "click AbousButton");
        Assert.Equal(new[] { "AboutUs" }, Game.ShownOf("Setting", "AboutUs"));
        Game.Do("click AboutUsCloseButton");
        Assert.False(Game.Shown("AboutUs"));
    }

    [Fact]
    public void TheRateUsDialogOpensTheStorePageClosesOrRemembersNever()
    {
        Game.Open();
        Game.Do("click RateUsButton");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.armytransport\n", Game.Do("click RateButton"));
        Assert.False(Game.Shown("RateUsDialog"));
        Game.Do("click RateUsButton", "click NotNowButton");
        Assert.False(Game.Shown("RateUsDialog"));
        // RateUs is still 0 after both Rate and NotNow, since only Never stores 1 to remember the
        // refusal.
        Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
        Game.Do("click RateUsButton", "click NeverButton");
        Assert.False(Game.Shown("RateUsDialog"));
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
    }

    [Fact]
    public void AboutUsOpensTheGamesStorePagesAndLogsTheSocialButtons()
    {
        Game.Open();
        var log = Game.Do("click AbousButton", "click Game1Button", "click Game2Button", "click Game3Button", "click Game4Button", "click TwitterButton", "click MoreButton");
        // Each of the four game buttons opens a store page whose id ends in that button's number.
        for (int n = 1; n <= 4; n++) Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game" + n + "&hl=en", log);
        // The Twitter and More buttons log their names.
        Assert.Contains("twitterButtonClicked", log);
        Assert.Contains("moreButtonClicked", log);
    }

    [Fact]
    public void EscapeOnTheMainMenuShowsTheExitAd()
    {
        Game.Open();
        // The exit ad is tied to the main menu: once level selection is open, the same key logs no
        // exit ad.
        Assert.Contains("Ads: show exit ad", Game.Do("key Escape"));
        Game.Do("click PlayButton");
        Assert.DoesNotContain("exit ad", Game.Do("key Escape"));
    }

    [Fact]
    public void ATruckIsBrowsedPaidForWithAVideosXpSelectedAndDrivenInLevel1()
    {
        Game.Open();
        // 1200 XP is below the 1500 that truck 2 costs.
        PlayerPrefs.SetInt("XP", 1200);
        Game.Do("click PlayButton", "click TruckSelectionButton");
        // Truck selection opens on truck 1, ready to select, with no locked dialog.
        Assert.Equal(new[] { "TruckSelection", "Truck1", "SelectButton" }, Game.ShownOf("LevelSelection", "TruckSelection", "Truck1", "SelectButton", "LockedDialog"));
        Game.Do("click TruckBackButton");
        Assert.Equal(new[] { "MainMenu" }, Game.ShownOf("MainMenu", "TruckSelection"));
        Game.Do("click PlayButton", "click TruckSelectionButton", "click NextTruckButton", "wait 2.1");
        // After the arrow and a 2.1-second wait, truck 2 shows with the locked dialog in place of
        // Select.
        Assert.Equal(new[] { "Truck2", "LockedDialog" }, Game.ShownOf("Truck1", "Truck2", "SelectButton", "LockedDialog"));
        Assert.Equal("You Need 1500 XPs to Buy This Truck.", Game.Get<Text>("BuyText").text);
        Game.Do("click WatchVideoButton");
        // The video brings XP from 1200 to 1500, exactly the price.
        Assert.Equal(1500, PlayerPrefs.GetInt("XP"));
        Game.Do("click BuyButton", "click SelectButton");
        // Buying spends all 1500, leaving 0, and unlocks truck 2. Select then stores TruckSelected
        // as 1 and loads Level1.
        Assert.Equal((0, 1, 1), (PlayerPrefs.GetInt("XP"), PlayerPrefs.GetInt("unLockTruck2"), PlayerPrefs.GetInt("TruckSelected")));
        Assert.Equal("Level1", Game.Scene);
    }

    [Fact]
    public void BuyingATruckNeedsEnoughXp()
    {
        Game.Open();
        PlayerPrefs.SetInt("XP", 1499);
        Game.Do("click PlayButton", "click TruckSelectionButton", "click NextTruckButton", "wait 2.1", "click BuyButton");
        // At 1499, one short of the price, Buy changes nothing and the locked dialog stays.
        Assert.Equal((1499, 0), (PlayerPrefs.GetInt("XP"), PlayerPrefs.GetInt("unLockTruck2")));
        Assert.True(Game.Shown("LockedDialog"));
        PlayerPrefs.SetInt("XP", 1600);
        Game.Do("click BuyButton");
        // At 1600 the purchase leaves 1600 - 1500 = 100 and swaps the locked dialog for Select.
        Assert.Equal((100, 1), (PlayerPrefs.GetInt("XP"), PlayerPrefs.GetInt("unLockTruck2")));
        Assert.Equal(new[] { "SelectButton" }, Game.ShownOf("SelectButton", "LockedDialog"));
        // The XP text carries a leading space.
        Assert.Equal(" 100", Game.Get<Text>("XPText").text);
    }

    [Fact]
    public void TheTruckArrowsHideAtBothEnds()
    {
        Game.Open();
        Game.Do("click PlayButton", "click TruckSelectionButton");
        var arrows = new List<string>();
        foreach (var arrow in new[] { "NextTruckButton", "NextTruckButton", "PreviousTruckButton", "PreviousTruckButton" })
        {
            Game.Do("click " + arrow, "wait 2.1");
            // Read after each move: Next to truck 2 shows both arrows, Next to the last truck
            // hides Next, and two Previous steps back to truck 1 hide Previous.
            arrows.Add(string.Join(" ", Game.ShownOf("PreviousTruckButton", "NextTruckButton")));
        }
        Assert.Equal(new[] { "PreviousTruckButton NextTruckButton", "PreviousTruckButton", "PreviousTruckButton NextTruckButton", "NextTruckButton" }, arrows);
        Assert.True(Game.Shown("Truck1"));
    }
}
