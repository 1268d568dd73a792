// Stand-in for the Unity engine, not the engine: the frame loop at a fixed step of 0.02 s of game
// time, coroutines, keys, time and random numbers, written from what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // What Unity runs each frame; the host calls Frame() (this class is not Unity's).
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(IEnumerator routine, int dueFrame)> routines = new List<(IEnumerator, int)>();

        public static void Frame()
        {
            Time.frameCount++;
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.started).ToArray())
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray()) Call(behaviour, "FixedUpdate");
            foreach (MonoBehaviour behaviour in behaviours.ToArray()) Call(behaviour, "Update");
            foreach (var due in routines.Where(routine => routine.dueFrame <= Time.frameCount).ToArray())
            {
                routines.Remove(due);
                Run(due.routine);
            }
            Input.EndFrame();
            SceneManager.EndFrame();
        }

        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, Time.frameCount + (int)Math.Ceiling(((WaitForSeconds)routine.Current).seconds / Time.deltaTime - 0.001)));
        }

        // Unity calls these methods although they are private.
        static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);

        // Every object of the scene goes, with its behaviours and coroutines.
        internal static void Clear()
        {
            roots.Clear();
            behaviours.Clear();
            routines.Clear();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static int frameCount { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The upper bound is left out, as in Unity.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public enum KeyCode { A, D, S, W, Z, LeftArrow, RightArrow, UpArrow, DownArrow, Return, Space, Escape }

    public static class Input
    {
        static readonly Dictionary<string, KeyCode> names = new Dictionary<string, KeyCode>
        {
            ["a"] = KeyCode.A, ["d"] = KeyCode.D, ["s"] = KeyCode.S, ["w"] = KeyCode.W, ["z"] = KeyCode.Z,
            ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow, ["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow,
            ["return"] = KeyCode.Return, ["space"] = KeyCode.Space, ["escape"] = KeyCode.Escape,
        };
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> wentDown = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKey(string name) => held.Contains(Key(name));
        public static bool GetKeyDown(KeyCode key) => wentDown.Contains(key);
        public static bool GetKeyDown(string name) => wentDown.Contains(Key(name));

        // The host tells which keys are held, by Unity's names; a key not held before goes down.
        public static void SetKeys(params string[] keys)
        {
            HashSet<KeyCode> now = keys.Select(Key).ToHashSet();
            wentDown.UnionWith(now.Except(held));
            held = now;
        }

        static KeyCode Key(string name) =>
            names.TryGetValue(name, out KeyCode key) ? key : throw new ArgumentException("Input Key named: " + name + " is unknown");

        internal static void EndFrame() => wentDown.Clear();
    }
}
