// Stand-in for Unity's player services: Time, Input, Screen, PlayerPrefs, Application, Debug,
// QualitySettings and the device queries (Network, iPhoneSettings). The host feeds input and time
// through Engine; PlayerPrefs live in memory or, when the host names one, in a file.
// Written for this project from what its scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = Engine.FrameTime;
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale => 1;
    }

    public static class Screen
    {
        public static int width = 546, height = 960;
    }

    public enum KeyCode { None = 0, Space = 32 }
    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        /// <summary>Screen point, bottom-left origin.</summary>
        public Vector2 position;
    }

    public static class Input
    {
        static bool mouseDown;
        internal static KeyCode key;
        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && key == k;

        internal static void Click(float x, float y)
        {
            mouseDown = true;
            GUI.click = new Vector2(x, y);
            touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, Screen.height - y) } };
        }

        internal static void Clear()
        {
            mouseDown = false;
            key = KeyCode.None;
            touches = new Touch[0];
            GUI.click = null;
            if (!GUI.typing) GUI.typed = null;
            GUI.typing = false;
        }
    }

    /// <summary>Typed values under string keys; a missing key or another type gives the default.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>Keeps the prefs in this file (loaded now, written on each change); null: memory only, emptied.</summary>
        public static void Open(string path)
        {
            values.Clear();
            file = path;
            if (file == null || !File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
                values[line[1]] = line[0] == "i" ? int.Parse(line[2], CultureInfo.InvariantCulture)
                    : line[0] == "f" ? float.Parse(line[2], CultureInfo.InvariantCulture) : (object)line[2];
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            if (file != null)
                File.WriteAllLines(file, values.Select(kv =>
                    (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }

        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
    }

    public enum RuntimePlatform { WindowsEditor, Android, LinuxPlayer }

    public static class Application
    {
        /// <summary>This stand-in runs as a Linux player.</summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        /// <summary>Clears the scene at the end of the frame and has the host build the level.</summary>
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class QualitySettings
    {
        public static int masterTextureLimit;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Logs.Add(Convert.ToString(message, CultureInfo.InvariantCulture));
        public static void LogError(object message) => Log("ERROR: " + message);
    }

    /// <summary>The device's network address; this stand-in has no device, so it is the loopback one.</summary>
    public struct NetworkPlayer
    {
        public string ipAddress => "127.0.0.1";
    }

    public static class Network
    {
        public static NetworkPlayer player => new NetworkPlayer();
    }

    public enum iPhoneNetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaWiFiNetwork }

    public static class iPhoneSettings
    {
        /// <summary>No phone here: never reachable.</summary>
        public static iPhoneNetworkReachability internetReachability => iPhoneNetworkReachability.NotReachable;
    }
}
