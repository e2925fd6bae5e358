// The start: plays Unity's part in a console. It loads the main menu, then runs one frame for each
// typed command with its key, and the rest of a second of frames, printing what the screen shows.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

class Program
{
    const int FramesPerSecond = 50;
    const float Step = 1f / FramesPerSecond;

    /// <summary>
    /// Each command maps to the keys held down in its first frame. "play" and an empty line press
    /// nothing: "play" acts by calling the menu directly, and an empty line only lets a second of
    /// game time pass.
    /// </summary>
    static readonly Dictionary<string, KeyCode[]> Commands = new Dictionary<string, KeyCode[]>
    {
        { "play", new KeyCode[0] },
        { "left", new KeyCode[] { KeyCode.LeftArrow } },
        { "right", new KeyCode[] { KeyCode.RightArrow } },
        { "r", new KeyCode[] { KeyCode.R } },
        { "", new KeyCode[0] }
    };

    static void Main()
    {
        Scenes.Register();
        Application.LoadLevel("MainMenu");
        // LoadLevel only records the name, so this zero-length frame is what builds and wakes the
        // menu. With no objects yet, nothing else runs in it.
        Engine.Frame(0);
        Console.WriteLine(Screen());

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Matching is exact after trimming: " left " works, but "Left" is unknown.
            string command = line.Trim();
            KeyCode[] keys;
            if (!Commands.TryGetValue(command, out keys))
            {
                Console.WriteLine("unknown command: " + line + " (play, left, right, r, or an empty line to wait)");
                continue;
            }

            // Outside the main menu no MainMenuHandler is active, so "play" there acts like an
            // empty line.
            MainMenuHandler menu = command == "play" ? Object.FindObjectOfType<MainMenuHandler>() : null;
            if (menu != null)
                menu.LoadScene("Gameplay");

            // The keys count only in this first frame. With the 49 frames after it, every command
            // covers 50 frames of 0.02 s, one second.
            Engine.Frame(Step, keys);
            Console.WriteLine(Screen());
            for (int i = 1; i < FramesPerSecond; i++)
                Engine.Frame(Step);
            Console.WriteLine(Screen());
        }
    }

    static string Screen()
    {
        if (Application.loadedLevelName != "Gameplay")
            return "[" + Application.loadedLevelName + "] type play to start";

        InputControl input = InputControl.Instance;
        Animator camera = input.CameraAnimator;
        return "[Gameplay] " + Object.FindObjectOfType<DisplayHealth>().GetComponent<Text>().text
            + " | arrows " + (Object.FindObjectOfType<ShowOptionArrows>().GetComponent<Image>().enabled ? "shown" : "hidden")
            + " | StateInt " + camera.GetInteger("StateInt") + " IsDead " + camera.GetBool("IsDead")
            + " | girl " + (input.GirlAnimationSuccess.activeSelf ? "success" : input.GirlAnimationAngry.activeSelf ? "angry" : "none")
            + " | sound " + (input.SuccessSound.isPlaying ? "success" : input.FailSound.isPlaying ? "fail" : "none")
            + " | vehicles " + Object.FindObjectsOfType<Vehicle>().Length
            + " | z " + input.transform.position.z.ToString("0.00");
    }
}
