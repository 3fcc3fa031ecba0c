// Stand-in for the Unity engine (not Unity itself): Input, Screen, Time, Application, PlayerPrefs (kept in a file),
// Debug and SceneManagement. The host sets what a device would: keys, taps, tilt, wheel, screen size.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        Return, Escape, Space,
        A, C, D, P, S, W,
        UpArrow, DownArrow, RightArrow, LeftArrow, F11,
        RightShift, LeftShift, Joystick1Button1, Joystick1Button2
    }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly Dictionary<KeyCode, int> holds = new Dictionary<KeyCode, int>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly Queue<Vector2> taps = new Queue<Vector2>();
        static Vector2 tap;
        static int tapFrame;
        static float wheel, nextWheel;
        static readonly Dictionary<string, KeyCode> names = Enum.GetValues(typeof(KeyCode)).Cast<KeyCode>().ToDictionary(KeyName);

        static string KeyName(KeyCode k)
        {
            string n = k.ToString();
            if (n.EndsWith("Arrow")) return n.Substring(0, n.Length - 5).ToLowerInvariant();
            if (n.EndsWith("Shift")) return n.Substring(0, n.Length - 5).ToLowerInvariant() + " shift";
            if (n.StartsWith("Joystick1Button")) return "joystick 1 button " + n.Substring(15);
            return n.ToLowerInvariant();
        }

        /// <summary>Host: hold a key (KeyCode name or Unity key name) for the next frames.</summary>
        public static void HoldKey(string key, int frames)
        {
            KeyCode code = names.TryGetValue(key.ToLowerInvariant(), out KeyCode k) ? k : (KeyCode)Enum.Parse(typeof(KeyCode), key, true);
            holds[code] = frames;
        }
        /// <summary>Host: a tap at a screen pixel, origin top left.</summary>
        public static void Tap(float x, float y) { taps.Enqueue(new Vector2(x, Screen.height - y)); }
        /// <summary>Host: the mouse wheel's movement on the next frame.</summary>
        public static void Wheel(float delta) { nextWheel = delta; }
        public static Vector3 acceleration;

        internal static void Reset() { holds.Clear(); held.Clear(); down.Clear(); taps.Clear(); tapFrame = 0; wheel = nextWheel = 0; acceleration = Vector3.zero; }

        internal static void BeginFrame()
        {
            down.Clear();
            foreach (KeyCode k in holds.Keys.ToArray())
            {
                if (holds[k] <= 0) { holds.Remove(k); held.Remove(k); continue; }
                if (held.Add(k)) down.Add(k);
                holds[k]--;
            }
            wheel = nextWheel; nextWheel = 0;
            if (tapFrame == 1) tapFrame = 2;
            else if (taps.Count > 0) { tap = taps.Dequeue(); tapFrame = 1; }
            else tapFrame = 0;
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKey(string name) { return names.TryGetValue(name, out KeyCode k) && held.Contains(k); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyDown(string name) { return names.TryGetValue(name, out KeyCode k) && down.Contains(k); }
        public static bool GetMouseButton(int button) { return button == 0 && tapFrame == 1; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && tapFrame == 1; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && tapFrame == 2; }
        public static Vector3 mousePosition { get { return tap; } }
        public static int touchCount { get { return tapFrame > 0 ? 1 : 0; } }
        public static Touch GetTouch(int index)
        {
            if (index >= touchCount) throw new ArgumentException("Index out of bounds.");
            return new Touch { position = tap, phase = tapFrame == 1 ? TouchPhase.Began : TouchPhase.Ended };
        }
        /// <summary>
        /// Every axis but the mouse wheel reads 0 in this stub; Unity maps axes such as Horizontal
        /// to keys and throws for an axis name that is not set up.
        /// </summary>
        public static float GetAxis(string axis) { return axis == "Mouse ScrollWheel" ? wheel : 0; }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Time
    {
        public const float step = 0.02f;
        public static float timeScale = 1;
        /// <summary>
        /// A fixed 0.02 seconds scaled by timeScale here; Unity measures the real time of each
        /// frame.
        /// </summary>
        public static float deltaTime { get { return step * timeScale; } }
        public static float fixedDeltaTime { get { return step; } }
    }

    public enum RuntimePlatform { WindowsEditor, WindowsPlayer, Android }
    public enum SystemLanguage { English, Russian, Ukrainian, Belarusian }

    public static class Application
    {
        /// <summary>
        /// Always Android in this stub; Unity reports the platform the game runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>The device's language; set by the host.</summary>
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static int targetFrameRate;
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>Where plug-ins keep their files on the device: beside the PlayerPrefs file, set when it is opened.</summary>
        public static string persistentDataPath { get; internal set; } = ".";
        public static void LoadLevel(string name) { PlayerLoop.RequestLoad(name); }
        public static void Quit() { Debug.Log("Application.Quit"); PlayerLoop.quitRequested = true; }
        public static void OpenURL(string url) { PlayerLoop.Output("OpenURL " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { PlayerLoop.Output(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Printed like a plain log line; Unity marks it as an error.
        /// </summary>
        public static void LogError(object message) { Log(message); }
        /// <summary>
        /// Draws nothing here; Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>Host: the file that keeps the values between runs; read now.</summary>
        public static void Open(string path)
        {
            file = path;
            if (path != null) Application.persistentDataPath = Path.ChangeExtension(Path.GetFullPath(path), ".data");
            values.Clear();
            dirty = false;
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] p = line.Split('\t');
                if (p.Length < 3) continue;
                string v = string.Join("\t", p.Skip(2)).Replace("\\n", "\n");
                values[p[0]] = p[1] == "int" ? int.Parse(v) : p[1] == "float" ? float.Parse(v, CultureInfo.InvariantCulture) : v;
            }
        }

        /// <summary>Host: every key and value, in the file's form.</summary>
        public static IEnumerable<string> Lines()
        {
            return values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" +
                (p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : p.Value.ToString().Replace("\n", "\\n")));
        }

        static bool dirty;
        static void Set(string key, object value) { values[key] = value; dirty = true; }
        // Written at the end of each frame where something changed, as Unity writes on pause and quit.
        public static void Save() { if (file != null && dirty) File.WriteAllLines(file, Lines()); dirty = false; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0); }
        public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); dirty = true; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { PlayerLoop.RequestLoad(sceneName); }
    }
}

namespace UnityEngine.Advertisements { }
