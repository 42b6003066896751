// Stands in for Unity's time, input, application and log: the host (the example) sets the time
// and the keys of each frame, and loads the scenes that the scripts ask for.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>True in the frame the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyDown(string key) => key == "space" && down.Contains(KeyCode.Space);
    }

    public static class Application
    {
        static string path;

        public static string dataPath
        {
            get => path ?? Path.Combine(Directory.GetCurrentDirectory(), "Data");
            set => path = value;
        }

        /// <summary>The scene is loaded at the end of the frame.</summary>
        public static void LoadLevel(string name) => SceneHost.pendingScene = name;

        public static void Quit() => SceneHost.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
