// Stand-in for the Unity engine, not a rebuild. This file: the phone the game runs on, its save,
// its keys and its network, kept in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The save, in memory. A missing key reads as 0 or "".
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            return values.TryGetValue(key, out value) ? value as string ?? "" : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, Android = 11 }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        /// <summary>
        /// The game runs on the Android phone this stands for.
        /// </summary>
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        /// <summary>
        /// Online unless a test says otherwise.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        /// <summary>
        /// True during the frame in which the key went up.
        /// </summary>
        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        /// <summary>
        /// The host's call: the key goes up in the next frame.
        /// </summary>
        public static void Release(KeyCode key)
        {
            released.Add(key);
        }

        internal static void NextFrame()
        {
            up.Clear();
            up.UnionWith(released);
            released.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// The scene manager that AdsController imports; the scripts call nothing of it.
    /// </summary>
    public static class SceneManager
    {
    }
}
