// Plays the Unity engine's part: opens the first scene, then reads one command a line until its
// input ends: click NAME, key escape, wait SECONDS, look.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Builders must exist before Load looks the scene up by name.
        Scenes.Register();
        Engine.Load("Splash");
        // Run(0) still runs one frame, so the Splash scripts get Start before the first command.
        Engine.Run(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splits once: "click Level1" gives a command and a name; a bare "look" leaves the
            // argument empty.
            var words = line.Trim().Split(' ', 2);
            var argument = words.Length > 1 ? words[1] : "";
            try
            {
                switch (words[0])
                {
                    case "click":
                        Engine.Click(argument);
                        break;
                    case "key":
                        Engine.Press(Enum.Parse<KeyCode>(argument, true));
                        break;
                    case "wait":
                        // For example, wait 0.5 runs 25 frames of 0.02 seconds; continue skips the
                        // extra frame below.
                        Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
                        continue;
                    case "look":
                        Console.WriteLine("Scene " + Engine.SceneName + ", time scale " + Time.timeScale);
                        foreach (var g in Engine.ActiveObjects)
                        {
                            var text = g.GetComponent<Text>();
                            Console.WriteLine("  " + g.name + (text != null ? ": " + text.text : ""));
                        }
                        break;
                    default:
                        Console.WriteLine("Commands: click NAME, key escape, wait SECONDS, look");
                        break;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                // An unknown key name, or a wait with no number, is reported and reading goes on.
                Console.WriteLine(e.Message);
            }
            // This frame lets a pressed key reach Input and lets a pending scene load happen
            // before the next line.
            Engine.Run(0);
        }
    }
}
