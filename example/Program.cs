// The start: a console program that plays Unity's part. It builds the scenes (Scenes.cs), loads
// "Menu", runs the frame loop at 1/60 s and reads one command a line from standard input.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Seconds handed to Engine.Frame for every frame this program runs.
        /// </summary>
        public const float FRAME = 1f / 60f;

        public static int Main(string[] args)
        {
            // Options come as name-value pairs, and stopping at i + 1 ignores a trailing name
            // without a value. An unknown enum name makes Enum.Parse throw before any scene
            // exists.
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--prefs") PlayerPrefs.Folder = args[i + 1];
                if (args[i] == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1]);
                if (args[i] == "--language") Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[i + 1]);
            }
            bool log = args.Contains("--log");
            // With --log every message goes to standard error; without it, only messages starting
            // with Exception do, so standard output carries just the answers.
            Debug.Sink = s => { if (log || s.StartsWith("Exception")) Console.Error.WriteLine(s); };
            Scenes.Register();
            // The menu gets its first frame before any input is read, so an opening show already
            // lists it.
            Engine.LoadScene("Menu");
            Engine.Frame(FRAME);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                int hash = line.IndexOf('#');
                // Text after # is dropped and the words are split on spaces and tabs, so blank and
                // comment-only lines are skipped.
                string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                if (words[0] == "quit") break;
                // A failing command prints one error line and the loop goes on; both quit and the
                // end of input lead to PlayerPrefs.Save.
                try { Console.Write(Run(words)); }
                catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            }
            PlayerPrefs.Save();
            return 0;
        }

        /// <summary>Carries out one command and answers with what it printed. A scene that the command
        /// loaded gets its first frame, as the screen shows nothing of it before.</summary>
        public static string Run(params string[] words)
        {
            // Engine.Loads is compared before and after the command, and a changed count earns the
            // loaded scene one more frame.
            int loads = Engine.Loads;
            string answer = Command(words);
            if (Engine.Loads != loads) Engine.Frame(FRAME);
            return answer;
        }

        static string Command(string[] words)
        {
            // Numbers use the invariant culture, so 0.5 parses the same under any system locale.
            float F(int i) { return float.Parse(words[i], System.Globalization.CultureInfo.InvariantCulture); }
            switch (words[0])
            {
                // The rest of the line is the name, so names holding spaces can be clicked.
                case "click": Click(string.Join(" ", words.Skip(1))); Engine.Frame(FRAME); return "";
                case "key":
                    // Keys parse case-insensitively; each is held for one frame and released for
                    // the next, so scripts see both the press and the release.
                    KeyCode[] keys = words.Skip(1).Select(k => (KeyCode)Enum.Parse(typeof(KeyCode), k, true)).ToArray();
                    foreach (KeyCode k in keys) Input.SetKey(k, true);
                    Engine.Frame(FRAME);
                    foreach (KeyCode k in keys) Input.SetKey(k, false);
                    Engine.Frame(FRAME);
                    return "";
                case "touch":
                    Input.SetTouches(new Vector2(F(1), F(2)));
                    Engine.Frame(FRAME);
                    Input.SetTouches();
                    Engine.Frame(FRAME);
                    return "";
                case "slide":
                    // Eleven frames move the touch in even steps from F(2) to F(3): slide 320 100
                    // 200 sends y 100, 110, ..., 200, then one frame without a touch.
                    for (int i = 0; i <= 10; i++)
                    {
                        Input.SetTouches(new Vector2(F(1), Mathf.Lerp(F(2), F(3), i / 10f)));
                        Engine.Frame(FRAME);
                    }
                    Input.SetTouches();
                    Engine.Frame(FRAME);
                    return "";
                case "press": InterfaceFor3DTouch.Press(F(1)); Engine.Frame(FRAME); return "";
                case "focus":
                    // Any word but on means off; focus and pause are broadcast as opposites.
                    bool on = words[1] == "on";
                    Engine.Broadcast("OnApplicationFocus", on);
                    Engine.Broadcast("OnApplicationPause", !on);
                    Engine.Frame(FRAME);
                    return "";
                case "wait": Engine.Run(F(1), FRAME); return "";
                case "scroll":
                    // First throws when no active object of that name has a ScrollRect, and Main
                    // then prints it as an error.
                    Engine.AllObjects.First(o => o.name == words[1] && o.activeInHierarchy && o.GetComponent<ScrollRect>() != null).GetComponent<ScrollRect>().horizontalNormalizedPosition = F(2);
                    Engine.Frame(FRAME);
                    return "";
                case "show": return Show();
                case "prefs": return string.Concat(PlayerPrefs.All.Select(p => p.Key + " = " + p.Value + "\n"));
                default: throw new ArgumentException("unknown command " + words[0]);
            }
        }

        /// <summary>Taps the active button (or toggle) of that name.</summary>
        public static void Click(string name)
        {
            // Takes the first active object with that name and a Button or Toggle; a Button wins
            // when both are present.
            GameObject g = Engine.AllObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && (o.GetComponent<Button>() != null || o.GetComponent<Toggle>() != null));
            if (g == null) throw new ArgumentException("no active button " + name);
            if (g.GetComponent<Button>() != null) g.GetComponent<Button>().Press();
            else g.GetComponent<Toggle>().Press();
        }

        /// <summary>What the screen shows: the scene and every active text that says something.</summary>
        public static string Show()
        {
            StringWriter w = new StringWriter();
            w.WriteLine("[" + Engine.LoadedScene + "]");
            // Texts are gathered from active objects and kept when enabled and not blank, then
            // printed one per line with line breaks shown as /.
            foreach (Text t in Engine.AllObjects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Text>()))
                if (t.enabled && t.text.Trim() != "") w.WriteLine(t.name + ": " + t.text.Replace("\n", " / "));
            return w.ToString();
        }
    }
}
