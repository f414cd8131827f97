// Stand-in for the game engine's platform services (UnityEngine): time, input and screen set by
// the host, the application and its scene loads, saved preferences kept in a file, resources as
// blank placeholders, the log, and the device bridges the scripts touch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        // The host runs sixty frames a second of real time; game time is scaled.
        public const float FrameTime = 1f / 60f;
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        /// <summary>
        /// Advances by a fixed sixtieth of a second each frame rather than by the wall clock Unity
        /// reads, so it says nothing about real elapsed time.
        /// </summary>
        public static float realtimeSinceStartup { get; private set; }
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; private set; }

        internal static void BeginFrame()
        {
            frameCount++;
            realtimeSinceStartup += FrameTime;
            deltaTime = FrameTime * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f; time = 0; deltaTime = 0; realtimeSinceStartup = 0; frameCount = 0;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // Escape, and the keys PlayerBall reads by name.
    public enum KeyCode { Escape, A, D, S, W }

    // Fed by the host: the mouse, held keys and touches of this frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int i) => touches[i];
        public static bool GetMouseButton(int b) => held[b];
        public static bool GetMouseButtonDown(int b) => down[b];
        public static bool GetMouseButtonUp(int b) => up[b];
        /// <summary>
        /// An unknown key name gives false here, whereas Unity throws an ArgumentException for a
        /// name it does not know.
        /// </summary>
        public static bool GetKey(string name) => Enum.TryParse(name, true, out KeyCode k) && keys.Contains(k);
        public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);

        public static void SetMouseButton(int b, bool pressed)
        {
            if (pressed && !held[b]) down[b] = true;
            if (!pressed && held[b]) up[b] = true;
            held[b] = pressed;
        }

        public static void SetKey(KeyCode k, bool pressed)
        {
            if (pressed && keys.Add(k)) keysDown.Add(k);
            if (!pressed) keys.Remove(k);
        }

        internal static void EndFrame()
        {
            Array.Clear(down, 0, 3);
            Array.Clear(up, 0, 3);
            keysDown.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            Array.Clear(held, 0, 3);
            keys.Clear();
            touches.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 960 by 640 unless the host assigns them, where Unity reports the real display
        /// size.
        /// </summary>
        public static int width = 960;
        public static int height = 640;
    }

    public enum RuntimePlatform { OSXEditor, IPhonePlayer, Android, LinuxPlayer }
    public enum ThreadPriority { High }

    public class AsyncOperation
    {
        public bool isDone;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate;
        public static bool runInBackground;
        public static ThreadPriority backgroundLoadingPriority;

        // Loads happen at the start of the next frame, through the host's scene builders.
        public static void LoadLevel(int index) => Engine.RequestLoad(index, false, null);
        public static void LoadLevel(string name) => Engine.RequestLoad(name, false, null);
        public static void LoadLevelAdditive(string name) => Engine.RequestLoad(name, true, null);
        public static AsyncOperation LoadLevelAdditiveAsync(string name) => Async(name);

        static AsyncOperation Async(object key)
        {
            var op = new AsyncOperation();
            Engine.RequestLoad(key, true, op);
            return op;
        }

        /// <summary>
        /// Opening a page is only logged, whereas Unity's OpenURL hands the address to the system
        /// browser.
        /// </summary>
        public static void OpenURL(string url) => Engine.Log("url", url);

        internal static void Reset()
        {
            iPhoneSettings.internetReachability = iPhoneNetworkReachability.ReachableViaWiFiNetwork;
        }
    }

    // Saved preferences, kept in the file the host names so that saves persist between runs.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;
        static bool dirty;

        public static void Open(string file)
        {
            values.Clear();
            path = file;
            dirty = false;
            if (file == null || !File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file))
            {
                var parts = line.Split('\t');
                if (parts.Length != 3) continue;
                var key = Unescape(parts[0]);
                var value = Unescape(parts[2]);
                values[key] = parts[1] switch
                {
                    "int" => (object)int.Parse(value, CultureInfo.InvariantCulture),
                    _ => value,
                };
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
        static string Unescape(string s) =>
            System.Text.RegularExpressions.Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value);

        public static void Flush()
        {
            if (!dirty || path == null) return;
            dirty = false;
            var text = new StringBuilder();
            foreach (var pair in values.OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                var type = pair.Value is int ? "int" : "string";
                var value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                text.Append(Escape(pair.Key)).Append('\t').Append(type).Append('\t').Append(Escape(value)).Append('\n');
            }
            File.WriteAllText(path, text.ToString());
        }

        static void Set(string key, object value)
        {
            if (key == null) return;
            values[key] = value;
            dirty = true;
        }

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? string.Empty);
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int fallback) => key != null && values.TryGetValue(key, out var v) && v is int i ? i : fallback;
        public static string GetString(string key) => GetString(key, string.Empty);
        public static string GetString(string key, string fallback) => key != null && values.TryGetValue(key, out var v) && v is string s ? s : fallback;
        public static bool HasKey(string key) => key != null && values.ContainsKey(key);

        // For the host's "prefs" command.
        public static IEnumerable<string> Keys() => values.Keys.OrderBy(k => k, StringComparer.Ordinal).ToList();
        public static string Describe(string key) => Convert.ToString(values[key], CultureInfo.InvariantCulture);
    }

    public static class Resources
    {
        // The art is not in the repository: a load gives a blank placeholder of that name, or the
        // working object the host registered under it.
        public static Object Load(string path, Type type)
        {
            if (type == typeof(GameObject)) return Engine.Asset(path);
            // For types other than GameObject a load never gives null here, where Unity gives null
            // when no asset is at the path.
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = path;
            return asset;
        }
        /// <summary>
        /// Frees nothing in this stub, unlike Unity, which unloads assets no longer referenced.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class QualitySettings
    {
        public static int antiAliasing;
        /// <summary>
        /// Always 3 here, whatever was set, whereas Unity returns the current quality level.
        /// </summary>
        public static int GetQualityLevel() => 3;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log("log", message?.ToString() ?? "Null");
    }

    public enum iPhoneNetworkReachability { NotReachable, ReachableViaWiFiNetwork }

    public static class iPhoneSettings
    {
        public static iPhoneNetworkReachability internetReachability = iPhoneNetworkReachability.ReachableViaWiFiNetwork;
    }

    // The device bridge to Java code on Android: this host has none, so a call is only logged.
    public class AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public void CallStatic(string method, params object[] args) => Engine.Log("android", className + "." + method);
    }
}
