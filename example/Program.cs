/*
 * Drives the game from a console: Main builds the menu, runs half a second and prints what is
 * visible. After that, each input line goes through Apply, and only a line it accepts runs another
 * half second and prints again. The round must be stored in Scenes.round before Scenes.Load,
 * because the game level copies it when it is built.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds the scenes, runs frames, takes the player's input from standard
/// input and prints what is on screen. Each line is a key name (pressed for one frame),
/// "click NAME" (a tap on that object's button), "set NAME VALUE" (a slider or text field) or
/// "wait SECONDS". Start it with "double" or "final" to play that round.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Parsing ignores case, so Final and final both work; on failure TryParse leaves
        // Scenes.round at its default, the first round, so play still starts after the message.
        if (args.Length > 0 && !Enum.TryParse(args[0], true, out Scenes.round))
        {
            Console.WriteLine("Unknown round: " + args[0]);
        }

        Scenes.Load();
        Engine.Run(0.5f);
        Print();

        string line;
        // Reading stops at end of input or once a command has quit the game.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            // Splitting into at most three pieces keeps a text value's spaces: "set Website a b c"
            // gives set, Website and "a b c".
            if (Apply(line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)))
            {
                Engine.Run(0.5f);
                Print();
            }
        }
    }

    /// <summary>
    /// Returns whether the command was carried out, which alone makes Main run frames and print; a
    /// tap on a disabled button still counts as carried out.
    /// </summary>
    public static bool Apply(string[] words)
    {
        if (words.Length == 0)
        {
            return false;
        }

        KeyCode key;
        float number;
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        switch (words[0])
        {
            case "click":
                UIButton button = target != null ? target.GetComponent<UIButton>() : null;
                if (button == null)
                {
                    Console.WriteLine("No button named " + (words.Length > 1 ? words[1] : string.Empty));
                    return false;
                }
                if (button.controlIsEnabled)
                {
                    button.InvokeMethod();
                }
                return true;

            case "set":
                UISlider slider = target != null ? target.GetComponent<UISlider>() : null;
                UITextField field = target != null ? target.GetComponent<UITextField>() : null;
                string value = words.Length > 2 ? words[2] : string.Empty;
                // A slider takes the value only when it parses as a number with a dot decimal
                // point; otherwise an object with a text field takes the raw text.
                if (slider != null && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    slider.Value = number;
                    return true;
                }
                if (field != null)
                {
                    field.Text = value;
                    return true;
                }
                Console.WriteLine("No slider or text field named " + (words.Length > 1 ? words[1] : string.Empty) + " that takes " + value);
                return false;

            case "wait":
                if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    Console.WriteLine("wait takes a number of seconds");
                    return false;
                }
                // Main then runs its usual half second as well, so "wait 2" advances 2.5 seconds
                // before the next print.
                Engine.Run(number);
                return true;

            default:
                // A lone word is taken as a key name, case ignored; Enum.IsDefined rejects numeric
                // words that name no key.
                if (words.Length > 1 || !Enum.TryParse(words[0], true, out key) || !Enum.IsDefined(key))
                {
                    Console.WriteLine("Unknown key or command: " + string.Join(" ", words));
                    return false;
                }
                // The key is held for exactly one frame and then released, so a check for a fresh
                // press fires once rather than on every following frame.
                Input.PressKey(key);
                Engine.Frame();
                Input.ReleaseKey(key);
                return true;
        }
    }

    /// <summary>
    /// The texts shown, the highlighted buttons, the text fields and the sounds playing.
    /// </summary>
    private static void Print()
    {
        foreach (GameObject obj in Engine.ActiveObjects())
        {
            SpriteText text = obj.GetComponent<SpriteText>();
            UITextField field = obj.GetComponent<UITextField>();
            MenuNavigation nav = obj.GetComponent<MenuNavigation>();
            AudioSource sound = obj.GetComponent<AudioSource>();
            if (text != null && text.Text != string.Empty)
            {
                // Line breaks become spaces so each object prints on one line.
                Console.WriteLine("  " + obj.name + ": " + text.Text.Replace("\n", " "));
            }
            if (field != null)
            {
                Console.WriteLine("  " + obj.name + " field: " + field.Text);
            }
            if (nav != null && nav.canUse)
            {
                Console.WriteLine("  highlight: " + nav.GetCurrentButton().gameObject.name);
            }
            if (sound != null && sound.isPlaying)
            {
                // Volume is shown only below full; a fade can step it below zero, so it is floored
                // at 0 and printed with two decimals, 0.4 as 0.40.
                Console.WriteLine("  playing: " + obj.name + (sound.volume < 1f ? " at volume " + Math.Max(sound.volume, 0f).ToString("0.00", CultureInfo.InvariantCulture) : string.Empty));
            }
        }
        if (Engine.HasQuit)
        {
            Console.WriteLine("Quit.");
        }
    }
}
