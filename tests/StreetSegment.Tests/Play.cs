/*
 * Drives the test engine by hand. Load registers a scene's build action under its name, loads the
 * scene and runs one zero-length frame. OneSecond advances time in fixed steps. Log captures
 * everything printed to the console while an action runs.
 */
using System;
using System.IO;
using UnityEngine;

// The engine is one static world: the tests take turns.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static void Load(string scene, Action build)
    {
        // Setting the entry by name replaces any builder an earlier test stored for the same
        // scene.
        Engine.Scenes[scene] = build;
        Load(scene);
    }

    public static void Load(string scene)
    {
        Scenes.Register();
        Application.LoadLevel(scene);
        Engine.Frame(0);
    }

    public const float Step = 0.02f;

    public static void OneSecond()
    {
        // Fifty frames of 0.02 s add up to exactly one second.
        for (int i = 0; i < 50; i++)
            Engine.Frame(Step);
    }

    // What Debug.Log and Debug.LogError write while the action runs.
    public static string Log(Action action)
    {
        TextWriter output = Console.Out;
        TextWriter errors = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        // Output and errors go to the same writer, so both appear in one string in the order they
        // were written.
        Console.SetError(log);
        try
        {
            action();
        }
        finally
        {
            // Restoring in finally means an action that throws doesn't leave later tests writing
            // into this log.
            Console.SetOut(output);
            Console.SetError(errors);
        }
        return log.ToString();
    }
}
