// Stand-in for Unity's engine: the player loop, scenes, coroutines, input, time and logging.
// Engine is its own entry, not Unity's: Scenes builds each scene by name, Frame runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<GameObject> DestroyAtEndOfFrame = new List<GameObject>();
        static readonly List<Routine> Routines = new List<Routine>();
        internal static bool Building;
        internal static string LevelToLoad;

        class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Steps;
            public float Wait;
        }

        // What is made during the frame starts in the next one.
        public static void Frame(float deltaTime, params KeyCode[] keys)
        {
            // Time passes exactly as the caller says, unlike Unity, which measures each frame.
            // Frame(0) advances no game time.
            Time.deltaTime = deltaTime;
            Input.Keys = keys;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in Objects)
            {
                foreach (Component component in gameObject.components)
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour != null && behaviour.awake)
                        behaviours.Add(behaviour);
                }
            }
            Routine[] routines = Routines.ToArray();

            // This stub sends only Awake, Start and Update. Unity also sends OnEnable, LateUpdate,
            // FixedUpdate, OnDestroy and other messages, which scripts here never receive.
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && Running(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Running(behaviour))
                    Call(behaviour, "Update");
            }
            foreach (Routine routine in routines)
            {
                routine.Wait -= deltaTime;
                if (!routine.Owner.gameObject.activeInHierarchy)
                    Routines.Remove(routine);
                else if (routine.Wait <= 0 && !Step(routine))
                    Routines.Remove(routine);
            }

            foreach (GameObject gameObject in DestroyAtEndOfFrame)
                Object.DestroyImmediate(gameObject);
            DestroyAtEndOfFrame.Clear();
            if (LevelToLoad != null)
                Load();
        }

        static bool Running(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        // The scene is built whole, then its objects wake in the order they were made.
        static void Load()
        {
            string levelName = LevelToLoad;
            LevelToLoad = null;
            foreach (GameObject gameObject in Objects)
                gameObject.destroyed = true;
            Objects.Clear();
            Routines.Clear();

            Application.loadedLevelName = levelName;
            Building = true;
            Scenes[levelName]();
            Building = false;
            foreach (GameObject gameObject in Objects.ToArray())
                Wake(gameObject);
        }

        internal static void Wake(GameObject gameObject)
        {
            if (Building || !gameObject.activeInHierarchy)
                return;
            foreach (Component component in gameObject.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && !behaviour.awake)
                {
                    behaviour.awake = true;
                    Call(behaviour, "Awake");
                }
            }
        }

        internal static void WakeTree(GameObject gameObject)
        {
            Wake(gameObject);
            foreach (Transform child in gameObject.transform.children.ToArray())
                WakeTree(child.gameObject);
        }

        // Messages are found by name, private or public, as Unity does.
        internal static void Call(object target, string methodName, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }

        // Runs to the first yield; WaitForSeconds waits that much game time, any other yield one frame.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine();
            routine.Owner = owner;
            routine.Steps = steps;
            if (Step(routine))
                Routines.Add(routine);
        }

        static bool Step(Routine routine)
        {
            if (!routine.Steps.MoveNext())
                return false;
            WaitForSeconds wait = routine.Steps.Current as WaitForSeconds;
            // Any yield but WaitForSeconds resumes in the next frame's routine pass, so
            // WaitForEndOfFrame waits a whole frame here. Unity resumes it at the end of the same
            // frame.
            routine.Wait = wait == null ? 0 : wait.Seconds;
            return true;
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.LevelToLoad = name;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// Only three keys exist in this stub, numbered from 0. Unity's KeyCode has many more, with
    /// other values.
    /// </summary>
    public enum KeyCode
    {
        R,
        LeftArrow,
        RightArrow
    }

    public static class Input
    {
        internal static KeyCode[] Keys;

        public static bool GetKeyDown(KeyCode key)
        {
            return Array.IndexOf(Keys, key) >= 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random Generator = new System.Random();

        // The maximum is left out.
        public static int Range(int min, int max)
        {
            return Generator.Next(min, max);
        }

        // The maximum is included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * Generator.Next(0x1000001) / 0x1000000;
        }
    }

    public class WaitForSeconds
    {
        internal float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class ExecuteInEditMode : Attribute
    {
    }
}
