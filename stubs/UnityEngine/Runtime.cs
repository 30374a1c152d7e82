// Stand-in for the Unity engine (UnityEngine): time, input, logging, PlayerPrefs, Resources and
// the plain components the scripts hold (audio, animation, cameras, colliders, assets).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode { None, Space, Alpha1, Alpha2, Alpha3, J, K, L, P, Q, U }

    public static class Input
    {
        static HashSet<KeyCode> next = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();
        /// <summary>The host presses a key for the next frame.</summary>
        public static void Press(KeyCode key) { next.Add(key); }
        internal static void NextFrame() { down = next; next = new HashSet<KeyCode>(); }
        internal static void Clear() { next.Clear(); down.Clear(); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }
        static void Write(object message, LogType type)
        {
            string s = message == null ? "Null" : message.ToString();
            Console.WriteLine(s);
            // The stack trace handed to logMessageReceived is always empty, while Unity passes
            // one.
            Application.Report(s, "", type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static int targetFrameRate = 30;
        public static bool quit;
        public static void Quit() { quit = true; }
        internal static void Report(string s, string stack, LogType type) { logMessageReceived?.Invoke(s, stack, type); }
    }

    public static class Screen
    {
        public static int width = 854;
        public static int height = 480;
    }

    public static class PlayerPrefs
    {
        // The host gives the folder; the values live in one file there.
        public static string folder = ".";
        static string FilePath { get { return Path.Combine(folder, "PlayerPrefs.json"); } }
        static Dictionary<string, string> Load()
        {
            return File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }
        /// <summary>
        /// Each set rewrites the file at once, while Unity keeps values in memory until Save or
        /// quit.
        /// </summary>
        static void Set(string key, string value)
        {
            Dictionary<string, string> d = Load();
            d[key] = value;
            Directory.CreateDirectory(folder);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(d));
        }
        static string Get(string key) { return Load().TryGetValue(key, out string v) ? v : null; }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        /// <summary>
        /// Values are stored as text without their type, so GetInt reads a number saved by
        /// SetString, and GetString returns the digits of an int. Unity gives the default value
        /// when the stored type differs.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { return int.TryParse(Get(key), out int v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Set(key, value); }
        public static string GetString(string key, string defaultValue = "") { return Get(key) ?? defaultValue; }
        public static void DeleteAll() { if (File.Exists(FilePath)) File.Delete(FilePath); }
    }

    public static class Resources
    {
        // Art is not shipped: every path answers a blank placeholder of the asked type.
        public static T Load<T>(string path) where T : Object { return (T)Engine.Blank(typeof(T), path, null); }
        public static void UnloadUnusedAssets() { }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type t) { } }

    public class TextAsset : Object
    {
        public string text = "";
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public override string ToString() { return text; }
    }
    public class Sprite : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { }
        public void Stop() { }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        // Animation is not simulated: the last values set are kept.
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public readonly List<string> triggers = new List<string>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }
        public void SetTrigger(string name) { triggers.Add(name); }
        public void Play(string name) { }
    }

    public enum DepthTextureMode { None = 0, Depth = 1 }

    public class Camera : Behaviour
    {
        /// <summary>
        /// This returns any live camera, while Unity's main is the first enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
        public DepthTextureMode depthTextureMode;
        /// <summary>
        /// The point comes back unchanged, while Unity projects it through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
    }

    public class Collider : Component { public bool enabled = true; }
    public class Rigidbody : Component { public Vector3 velocity; }
    public class ParticleSystem : Component { public void Play() { } public void Stop() { } }
    public class LineRenderer : Component
    {
        public void SetPosition(int index, Vector3 position) { }
    }
}
