// Drives the game through the player, as a user would, and reads the scene that it shows.
using System;
using System.IO;
using System.Linq;
using com.mycompany.game.iap;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The helpers work on static state shared by every test (saved prefs, stub flags, the console),
/// which is why the assembly turns off parallel test runs.
/// </summary>
static class Game
{
    // A fresh install: nothing saved, nothing bought; the game opens on the main menu.
    public static void Open()
    {
        // Prefs and the stub flags are static, so whatever an earlier test left must be cleared
        // first.
        PlayerPrefs.DeleteAll();
        AdsUtility.removed = false;
        GSSInAppPurchases.answersPaid = false;
        Player.Start();
    }

    // Opens level n from the level selection, with every level unlocked.
    public static string Level(int n)
    {
        Open();
        // Set after Open, because Open clears every saved key; 25 unlocks every level.
        PlayerPrefs.SetInt("unlockLevel", 25);
        return Do("click PlayButton", "click LevelButton" + n);
    }

    // Level n, a second past its objective's OK, when the main camera has been picked up.
    public static Gameplay_Script_Handler Playing(int n)
    {
        Level(n);
        // Seven seconds take the level past its cut scene to the objective dialog, which must be
        // open for OkButton to do anything.
        Do("wait 7", "click OkButton", "wait 1");
        return Get<Gameplay_Script_Handler>("GameplayManager");
    }

    // Drives into the first zone, then into the last one, until the level is complete.
    public static string Finish(string vehicle, string lastVehicle)
    {
        // 3.2 seconds cover the zone filling (about 2) and, at the last zone, the complete screen
        // that follows a second later.
        return Do("enter Parking1 " + vehicle, "wait 3.2", "click OkButton", "enter Parking2 " + lastVehicle, "wait 3.2");
    }

    public static string[] Vehicles() => ShownOf("ArmyTruck", "Jeep", "TrailerTruck", "Tank", "TankTruck");

    // Runs the commands and answers what they printed, the game's log included.
    public static string Do(params string[] commands)
    {
        var log = new StringWriter();
        var console = Console.Out;
        // The stubs log to standard output, so the console is swapped for a buffer and put back
        // even when a command throws.
        Console.SetOut(log);
        try
        {
            foreach (var command in commands) log.WriteLine(Player.Run(command));
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static bool Shown(string name) => GameObject.Find(name) != null;

    /// <summary>
    /// Throws when no object has that name, so check Shown first where the object may be hidden.
    /// </summary>
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static string Scene => Application.loadedLevelName;

    public static string[] ShownOf(params string[] names) => names.Where(Shown).ToArray();
}
