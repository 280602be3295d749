// Stand-in for Unity's UnityEngine services: Time, Debug, Screen, Application, Input, PlayerPrefs,
// SystemInfo, QualitySettings, LayerMask and their enums.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
    /// <summary>Virtual game time: each frame advances time by 1/30 s times timeScale.</summary>
    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static float scale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; } = Engine.FrameTime;
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get { return Engine.FrameTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get { return Engine.FrameCount; } }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
        public static float timeScale
        {
            get { return scale; }
            set
            {
                if (value < 0f) { Debug.LogError("Time.timeScale is out of range. Needs to be >= 0."); return; }
                scale = value;
            }
        }
        internal static void Advance()
        {
            deltaTime = Engine.FrameTime * scale;
            time += deltaTime;
            unscaledTime += Engine.FrameTime;
        }
        internal static void Reset()
        {
            time = 0f; unscaledTime = 0f; scale = 1f; deltaTime = Engine.FrameTime; fixedDeltaTime = 0.02f;
        }
    }

    /// <summary>Log lines go to the console, one line a message.</summary>
    public static class Debug
    {
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }
        public static void Log(object message) { Console.Out.WriteLine(Text(message)); }
        public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + Text(message)); }
        public static void LogError(object message) { Console.Out.WriteLine("Error: " + Text(message)); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Screen
    {
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        /// <summary>The folder holding Resources/, so dataPath + "/Resources/" + path names a resource file.</summary>
        public static string dataPath { get { return System.IO.Path.GetDirectoryName(Engine.ResourcesRoot.TrimEnd('/', '\\')); } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public enum KeyCode { None = 0, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public TouchPhase phase { get; internal set; }
    }

    /// <summary>A mouse that only the host moves (Engine.Touch); no key or finger is ever down. A touch puts
    /// the pointer on its screen point at once, presses the left button in the next frame and lets it go
    /// in the frame after (a touch already released: in the frame that has run).</summary>
    public static class Input
    {
        static Vector3 position;
        static int pressFrame = -1;
        public static Vector3 mousePosition { get { return position; } }
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && pressFrame >= 0 && Engine.FrameCount == pressFrame; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && pressFrame >= 0 && Engine.FrameCount == pressFrame + 1; }
        internal static void Touch(Vector3 screenPoint, bool released)
        {
            position = screenPoint;
            pressFrame = released ? Engine.FrameCount - 1 : Engine.FrameCount + 1;
        }
        internal static void Reset() { position = Vector3.zero; pressFrame = -1; }
    }

    /// <summary>Kept in memory for the run (Engine.Reset clears it).</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        public static string GetString(string key, string defaultValue)
        {
            string v;
            return strings.TryGetValue(key, out v) ? v : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static void SetString(string key, string value) { strings[key] = value; }
        public static void DeleteAll() { strings.Clear(); }
    }

    public static class SystemInfo
    {
        /// <summary>Stable per machine: a hash of the machine name.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] h = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName));
                return Convert.ToHexString(h).ToLowerInvariant();
            }
        }
        public static string deviceName { get { return Environment.MachineName; } }
    }

    public enum QualityLevel { Fastest = 0, Fast = 1, Simple = 2, Good = 3, Beautiful = 4, Fantastic = 5 }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel { get; set; } = QualityLevel.Fantastic;
    }

    public struct LayerMask
    {
        static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };
        /// <summary>Unity's built-in layers; the project's own layer names (its tag manager is not here) get
        /// the user layers 8..31 in the order they are first asked for, so a name always maps to one layer.</summary>
        public static int NameToLayer(string layerName)
        {
            int i = layers.IndexOf(layerName);
            if (i >= 0 || string.IsNullOrEmpty(layerName)) return i;
            if (layers.Count >= 32) return -1;
            layers.Add(layerName);
            return layers.Count - 1;
        }
    }
}
