// Stand-in for the Unity engine, not the engine: scene loading by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active;
        static string next;

        // The host registers what builds each scene (Unity reads its scene files instead).
        public static void AddScene(string name, Action build) => builders[name] = build;

        public static Scene GetActiveScene() => active;

        // Done at the end of the frame; static fields keep their values.
        public static void LoadScene(string sceneName) => next = sceneName;

        internal static void EndFrame()
        {
            if (next == null) return;
            Engine.Clear();
            active.name = next;
            next = null;
            builders[active.name]();
        }
    }
}
