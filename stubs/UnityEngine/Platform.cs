// Stand-in for the Unity engine, which is a host and is not rebuilt here: saved settings, time, the
// application, the log, the screen, input and loaded resources. The host sets what a device would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Held in memory; an unset key reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : 0;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    /// <summary>
    /// deltaTime is one fixed step (0.02 s) times timeScale, taken at the start of each frame.
    /// </summary>
    public static class Time
    {
        internal static float time;
        internal static float unscaledTime;

        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1f;
    }

    public enum SystemLanguage
    {
        Belarusian,
        English,
        Russian,
        Ukrainian
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        private static string dataPath;

        public static string loadedLevelName { get; internal set; } = "";

        public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// From the machine's current UI culture.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ru": return SystemLanguage.Russian;
                    case "uk": return SystemLanguage.Ukrainian;
                    case "be": return SystemLanguage.Belarusian;
                    default: return SystemLanguage.English;
                }
            }
        }

        /// <summary>
        /// A writable folder: the one the host set, else one under the temporary folder.
        /// </summary>
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath ?? Path.Combine(Path.GetTempPath(), "Assembly-CSharp")).FullName;
            internal set => dataPath = value;
        }

        /// <summary>
        /// No browser or store here: the address is written to the log.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }

        /// <summary>
        /// Ends the host's frame loop.
        /// </summary>
        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        internal static readonly List<string> lines = new List<string>();

        public static void Log(object message)
        {
            lines.Add(message?.ToString());
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            lines.Add(message?.ToString());
            Console.Error.WriteLine(message);
        }

        /// <summary>
        /// Nothing is drawn.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;

        public static int height { get; internal set; } = 1080;
    }

    /// <summary>
    /// The mouse as the host set it for the current frame.
    /// </summary>
    public static class Input
    {
        internal static bool down;
        internal static bool up;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }
    }

    /// <summary>
    /// Returns what the host registered under that name; there are no asset files.
    /// </summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return assets.TryGetValue(path, out Object asset) ? asset as T : null;
        }
    }
}
