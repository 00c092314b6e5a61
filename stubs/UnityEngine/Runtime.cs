// Stand-in for the Unity engine: time, input, camera, screen, application, player prefs, resources
// and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; } = 1f / 60;
        public static float time { get; internal set; }
    }

    public static class Input
    {
        internal static bool down, up;

        /// <summary>Set by the host: the device's tilt.</summary>
        public static Vector3 acceleration { get; set; }

        /// <summary>Set by the host's taps and drags, or by the host directly.</summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>True in the frame after a finger went down.</summary>
        public static bool GetMouseButtonDown(int button) => down;

        /// <summary>True in the frame after a finger went up.</summary>
        public static bool GetMouseButtonUp(int button) => up;
    }

    public class Camera : Behaviour
    {
        static Camera main_;

        /// <summary>Always present: made again after the scene is cleared.</summary>
        public static Camera main => main_ != null ? main_ : main_ = new GameObject("Main Camera").AddComponent<Camera>();

        /// <summary>The identity: a screen point is the world point of the same x and y.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public enum SystemLanguage { English, Russian, Belarusian, Ukrainian }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>Follows the process's culture; the host may set it.</summary>
        public static SystemLanguage systemLanguage { get; set; } = FromCulture(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);

        static SystemLanguage FromCulture(string code) => code switch
        {
            "ru" => SystemLanguage.Russian,
            "be" => SystemLanguage.Belarusian,
            "uk" => SystemLanguage.Ukrainian,
            _ => SystemLanguage.English,
        };

        internal static void Log(object message, LogType type)
        {
            string text = message?.ToString() ?? "Null";
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            logMessageReceived?.Invoke(text, string.Empty, type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Application.Log(message, LogType.Log);
        public static void LogWarning(object message) => Application.Log(message, LogType.Warning);
        public static void LogError(object message) => Application.Log(message, LogType.Error);
    }

    /// <summary>Kept in memory for the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>Serves what the host added with Host.AddResource.</summary>
    public static class Resources
    {
        internal static readonly SortedDictionary<string, Object> assets = new SortedDictionary<string, Object>(StringComparer.Ordinal);

        public static Object Load(string path) => assets.TryGetValue(path, out Object asset) ? asset : null;

        public static T Load<T>(string path) where T : Object => Load(path) as T;

        public static T[] LoadAll<T>(string path) where T : Object =>
            assets.Where(a => a.Key.StartsWith(path.TrimEnd('/') + "/")).Select(a => a.Value).OfType<T>().ToArray();
    }
}
