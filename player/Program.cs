// The player: does Unity's part for the game's scripts. It builds the two scenes (Scenes.cs), starts in
// Main_Menu, runs frames at a fixed step and reads one command a line as a player's taps, keys and contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static partial class Player
{
    /// <summary>
    /// One frame's length in seconds: each command that acts runs one frame of it afterwards, and
    /// Wait counts whole frames of it, so wait 1 runs 50 frames.
    /// </summary>
    public const float FrameStep = 0.02f;

    // What the scene wires to each button, control button and slider, as their events would.
    static readonly Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();
    /// <summary>
    /// Each control button maps to a press handler and a release handler, called by the press and
    /// release commands.
    /// </summary>
    static readonly Dictionary<GameObject, (Action down, Action up)> controls = new Dictionary<GameObject, (Action, Action)>();
    static readonly Dictionary<GameObject, Action<float>> slides = new Dictionary<GameObject, Action<float>>();

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // An exception from a command, or from a script it reaches, is printed and the loop
            // reads the next line; Engine.Call passes a script's own exception through unwrapped.
            try
            {
                string output = Run(line);
                if (output.Length > 0) Console.WriteLine(output);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
            }
        }
    }

    public static void Start()
    {
        // Reset drops the objects and scenes of any earlier run; scenes are added in build order,
        // so Level1 gets index 0 and Main_Menu index 1.
        Engine.Reset();
        Engine.AddScene("Level1", BuildLevel1);
        Engine.AddScene("Main_Menu", BuildMainMenu);
        Application.LoadLevel("Main_Menu");
        // A load requested through Engine.Load takes effect only at the start of the next Step, so
        // this frame brings the menu up before the first command is read.
        Engine.Step(FrameStep);
    }

    // Runs one command and answers what it shows.
    public static string Run(string line)
    {
        // Splits off the command word and keeps the rest whole: "slide MusicSlider 0.5" gives
        // "slide" and "MusicSlider 0.5", and names then holds "MusicSlider" and "0.5"; a name with
        // spaces, as in "click Rate Us", stays whole in rest.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        string rest = words.Length > 1 ? words[1].Trim() : "";
        var names = rest.Split(' ');
        switch (words[0])
        {
            case "click":
                var button = GameObject.Find(rest);
                // Find sees only objects active in the hierarchy, so a button under a hidden panel
                // answers as missing.
                if (button == null || !clicks.ContainsKey(button)) return Missing(rest);
                var state = button.GetComponent<Button>();
                // A click on a locked or disabled button does nothing, yet the frame below still
                // runs.
                if (state.interactable && state.enabled) clicks[button]();
                break;
            case "press":
            case "release":
                var control = GameObject.Find(rest);
                if (control == null || !controls.ContainsKey(control)) return Missing(rest);
                if (words[0] == "press") controls[control].down();
                else controls[control].up();
                break;
            case "slide":
                var slider = GameObject.Find(names[0]);
                if (slider == null || !slides.ContainsKey(slider) || names.Length < 2) return Missing(names[0]);
                // The value is stored before the handler runs, so slider and handler agree; a bad
                // number throws and Main prints the error.
                slider.GetComponent<Slider>().value = float.Parse(names[1], CultureInfo.InvariantCulture);
                slides[slider](slider.GetComponent<Slider>().value);
                break;
            case "key":
                if (!Enum.TryParse(rest, true, out KeyCode key)) return "no key " + rest;
                // The key counts only during the next step: Step moves it into the held keys and
                // clears them at the frame's end.
                Engine.PressKey(key);
                break;
            case "wait":
                Wait(float.Parse(rest, CultureInfo.InvariantCulture));
                // Wait already runs its frames, so no extra frame follows.
                return "";
            case "enter":
            case "exit":
                var trigger = GameObject.Find(names[0]);
                var other = names.Length > 1 ? GameObject.Find(names[1]) : null;
                if (trigger == null || other == null) return Missing(rest);
                if (words[0] == "enter") Engine.BeginContact(trigger, other);
                else if (!Engine.EndContact(trigger, other)) return Missing(rest);
                break;
            case "look":
                return Look();
            case "prefs":
                return string.Join("\n", PlayerPrefs.All.Select(p => p.Key + " = " + p.Value));
            default:
                return "commands: click, press, release, slide, key, wait, enter, exit, look, prefs, quit";
        }
        // Every command that acts ends with one frame, so the scripts' Update sees what it changed
        // before the next command.
        Engine.Step(FrameStep);
        return "";
    }

    public static void Wait(float seconds)
    {
        // Rounds to the nearest frame count: wait 0.1 runs 5 frames, and a time under half a
        // frame, zero or a negative one runs none.
        for (int i = (int)Math.Round(seconds / FrameStep); i > 0; i--) Engine.Step(FrameStep);
    }

    static string Missing(string name) => "nothing active is named " + name;

    // The screen: the active objects as a tree, with each Text's text and each Image's fill.
    static string Look()
    {
        // The first line is the active scene's name; each active root follows, indented two spaces
        // per level.
        var screen = new StringBuilder(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        foreach (var root in Engine.Roots()) Look(root.transform, 1, screen);
        return screen.ToString();
    }

    static void Look(Transform t, int depth, StringBuilder screen)
    {
        // An inactive object hides its whole subtree, since the recursion stops here.
        if (!t.gameObject.activeSelf) return;
        screen.Append('\n').Append(' ', depth * 2).Append(t.name);
        var text = t.GetComponent<Text>();
        if (text != null) screen.Append(": ").Append(text.text.Replace("\n", " "));
        var image = t.GetComponent<Image>();
        if (image != null) screen.Append(" [fill ").Append(image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture)).Append(']');
        var button = t.GetComponent<Button>();
        // A non-interactable button is marked locked, as Run ignores its clicks.
        if (button != null && !button.interactable) screen.Append(" (locked)");
        for (int i = 0; i < t.childCount; i++) Look(t.GetChild(i), depth + 1, screen);
    }
}
