// Stand-in for Unity's runtime services: Time, Input, Screen, Application, PlayerPrefs (kept in a
// file), Resources (what the host registers), Debug and GUI.Label (texts kept for the host).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime => Engine.inFixed ? fixedDeltaTime : Engine.FrameLength * timeScale;
        public static float unscaledDeltaTime => Engine.FrameLength;
        public static float time => Engine.time;
    }

    public enum KeyCode { Escape }

    /// <summary>The host sets the keys and the mouse for each frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseHeld, mouseUp;
        /// <summary>The keys pressed since the last frame; the engine clears them at each frame's end.</summary>
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public enum SystemLanguage { English, Vietnamese, Russian }

    public static class Application
    {
        /// <summary>Set by Quit; the host stops.</summary>
        public static bool quitRequested;

        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                return lang.StartsWith("vi") ? SystemLanguage.Vietnamese : lang.StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English;
            }
        }

        public static void Quit()
        {
            Console.WriteLine("Application quit");
            quitRequested = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL: " + url);
        }
    }

    /// <summary>
    /// Kept in playerprefs.txt in the working folder, or the file named by PLAYERPREFS, so that a
    /// later run sees what an earlier one saved.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> values;

        private static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(Path)
                        ? File.ReadAllLines(Path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        private static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(Path, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => HasKey(key) ? int.Parse(Values[key], CultureInfo.InvariantCulture) : 0;
        public static float GetFloat(string key) => HasKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(Path);
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        /// <summary>Host side: what Load returns for that path.</summary>
        public static void Register(string path, Object asset)
        {
            registered[path] = asset;
        }

        public static Object Load(string path) => registered.TryGetValue(path, out Object asset) ? asset : null;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>The texts drawn in the last frame, for the host to show.</summary>
        public static readonly List<string> texts = new List<string>();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            texts.Add(text);
        }
    }
}
