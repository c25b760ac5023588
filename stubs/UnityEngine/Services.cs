// Stand-in for the Unity engine's services: Time, Input (fed by the host), Screen, Application,
// PlayerPrefs (kept in a file), Debug, and the enums the scripts store or compare, with Unity's numbers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, unscaledDeltaTime, unscaledTime, realtimeSinceStartup;
        public static float timeScale = 1f;
        public static int frameCount;
        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt; deltaTime = dt * timeScale;
            time += deltaTime; unscaledTime += dt; realtimeSinceStartup += dt; frameCount++;
        }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public enum KeyCode
    {
        None = 0, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    }

    public static class Input
    {
        static HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>();
        static List<Touch> s_Touches = new List<Touch>();
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode k) { return s_Held.Contains(k); }
        public static bool GetKey(string name) { return s_Held.Contains((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }
        public static bool GetKeyDown(KeyCode k) { return s_Down.Contains(k); }
        public static Touch[] touches { get { return s_Touches.ToArray(); } }
        public static int touchCount { get { return s_Touches.Count; } }

        #region host
        /// <summary>The host presses (true) or releases a key.</summary>
        public static void SetKey(KeyCode k, bool held)
        {
            if (held && s_Held.Add(k)) s_Down.Add(k);
            if (!held) s_Held.Remove(k);
        }
        /// <summary>The host sets the fingers now on the screen; the first one is the mouse too.</summary>
        public static void SetTouches(params Vector2[] positions)
        {
            s_Touches = positions.Select(p => new Touch { position = p }).ToList();
            if (positions.Length > 0) mousePosition = positions[0];
        }
        internal static void EndFrame() { s_Down.Clear(); }
        #endregion
    }

    public static class SystemInfo
    {
        /// <summary>The device's system; the host may set it.</summary>
        public static string operatingSystem = Environment.OSVersion.ToString();
    }

    public static class Screen
    {
        /// <summary>The device's screen in pixels; the host may set it.</summary>
        public static int width = 640, height = 1136;
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9,
        English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Hungarian = 18,
        Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26,
        Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34,
        Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42,
    }

    public static class Application
    {
        /// <summary>The host sets the device's platform and language.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static int targetFrameRate = -1;
        public static string bundleIdentifier = "com.nortalix.game";
        public static string persistentDataPath { get { return PlayerPrefs.Folder; } }
        public static string loadedLevelName { get { return Engine.LoadedScene; } }
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.s_PendingLevel = name; }
        /// <summary>
        /// Writes an empty file under the prefs folder, where Unity saves a PNG image of the
        /// screen.
        /// </summary>
        public static void CaptureScreenshot(string file) { File.WriteAllBytes(Path.Combine(PlayerPrefs.Folder, file), new byte[0]); }
    }

    public static class PlayerPrefs
    {
        static string s_Folder;
        static Dictionary<string, string> s_Values;

        /// <summary>The folder of the prefs file; the host or a test may point it elsewhere.</summary>
        public static string Folder
        {
            get { return s_Folder ?? (s_Folder = Environment.GetEnvironmentVariable("UNITY_PREFS_DIR") ?? Path.Combine(Directory.GetCurrentDirectory(), "prefs")); }
            set { s_Folder = value; s_Values = null; }
        }
        static string FilePath { get { return Path.Combine(Folder, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_Values != null) return s_Values;
                s_Values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) s_Values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                    }
                return s_Values;
            }
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }
        static void Set(string key, string value) { Values[key] = value; }
        /// <summary>
        /// Set only changes the in-memory table, and only this method writes the file, unlike
        /// Unity, which also saves PlayerPrefs when the application quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)), Encoding.UTF8);
        }
        public static IDictionary<string, string> All { get { return new SortedDictionary<string, string>(Values); } }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key, int defaultValue = 0)
        {
            string v; int r;
            // Every value is kept as text, so GetInt reads back a number stored with SetString,
            // where Unity keeps ints and strings apart and gives the default.
            return Values.TryGetValue(key, out v) && int.TryParse(v, out r) ? r : defaultValue;
        }
        public static string GetString(string key, string defaultValue = "")
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }
    }

    public static class Debug
    {
        /// <summary>Where the log goes; the host may silence it or keep it.</summary>
        public static Action<string> Sink = s => Console.Error.WriteLine(s);
        public static void Log(object message) { Sink(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Sink("Warning: " + message); }
        public static void LogError(object message) { Sink("Error: " + message); }
        public static void LogException(Exception e) { Sink("Exception: " + e); }
    }

    public sealed class TextAsset : Object
    {
        public string text;
        public TextAsset(string text) { this.text = text; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Application.loadedLevelName }; }
    }
}
