// Stand-in for Unity's static services: time, random numbers, input fed by the host, screen, application,
// scene loading, player prefs kept in memory, logging, resources, 2D point queries, immediate GUI and WWW.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            deltaTime = Host.FrameTime * timeScale;
            time += deltaTime;
        }

        internal static void Reset() { deltaTime = 0; time = 0; timeScale = 1; frameCount = 0; }
    }

    public static class Random
    {
        /// <summary>
        /// Every run starts from seed 1 here until InitState is called, whereas Unity seeds its
        /// generator differently each session.
        /// </summary>
        static System.Random rng = new System.Random(1);
        public static void InitState(int seed) => rng = new System.Random(seed);
        /// <summary>min included, max excluded.</summary>
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        /// <summary>min and max both included.</summary>
        public static float Range(float min, float max) => min + (float)(rng.Next(0, (1 << 24) + 1) / (double)(1 << 24)) * (max - min);
    }

    public enum KeyCode { None, Space, Escape, LeftArrow, RightArrow, S, T }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static readonly List<Touch> next = new List<Touch>();
        static Touch[] current = new Touch[0];
        static bool mouseHeld, mouseBefore, mouseClick;

        public static Vector3 mousePosition { get; private set; }
        public static Touch[] touches => current.ToArray();
        public static int touchCount => current.Length;
        public static Touch GetTouch(int index) => current[index];
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        /// <summary>
        /// Only button 0 is modelled, so every other button always reads false here, whereas Unity
        /// reports the right and middle buttons too.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseHeld && !mouseBefore;

        internal static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
        internal static void Press(KeyCode key) => pressed.Add(key);
        internal static void AddTouch(Vector2 p) => next.Add(new Touch { position = p, phase = TouchPhase.Began });
        internal static void SetMouse(Vector2 p, bool down) { mousePosition = p; mouseHeld = down; }
        internal static void Click(Vector2 p) { mousePosition = p; mouseClick = true; }

        internal static void Begin()
        {
            foreach (var k in pressed) held.Add(k);
            if (mouseClick) mouseHeld = true;
            current = next.ToArray();
            next.Clear();
        }

        internal static void End()
        {
            before.Clear();
            before.UnionWith(held);
            foreach (var k in pressed) held.Remove(k);
            pressed.Clear();
            mouseBefore = mouseHeld;
            if (mouseClick) { mouseHeld = false; mouseClick = false; }
            current = new Touch[0];
        }

        internal static void Reset()
        {
            held.Clear(); before.Clear(); pressed.Clear(); next.Clear();
            current = new Touch[0];
            mouseHeld = mouseBefore = mouseClick = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1334 by 750 here, whereas Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1334;
        public static int height => 750;
    }

    public enum SystemLanguage { English, Japanese, Unknown }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static string dataPath => Path.Combine(Environment.CurrentDirectory, "Assets");

        /// <summary>
        /// Languages other than Japanese and English map to Unknown here, whereas Unity's enum
        /// names many more languages.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ja": return SystemLanguage.Japanese;
                    case "en": return SystemLanguage.English;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>
        /// Records and prints the URL here, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Host.OpenedURLs.Add(url);
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message);
        /// <summary>
        /// Written exactly as Log here, whereas Unity marks the message as an error.
        /// </summary>
        public static void LogError(object message) => Write(message);

        static void Write(object message)
        {
            string text = message?.ToString() ?? "Null";
            Host.Log.Add(text);
            Console.WriteLine(text);
        }
    }

    public static class Resources
    {
        /// <summary>What the host registered under the path; a blank placeholder for a sprite or clip; else null.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (Host.resources.TryGetValue(path, out var found)) return found as T;
            Object blank = null;
            if (typeof(T) == typeof(Sprite)) blank = new Sprite();
            else if (typeof(T) == typeof(AudioClip)) blank = new AudioClip();
            if (blank == null) return null;
            blank.name = path.Substring(path.LastIndexOf('/') + 1);
            Host.resources[path] = blank;
            return (T)blank;
        }
    }

    public static class Physics2D
    {
        /// <summary>The enabled collider under a world point; of several, the one with the lowest z.</summary>
        public static Collider2D OverlapPoint(Vector2 point) => Host.Colliders().Where(c => c.Contains(point)).OrderBy(c => c.transform.position.z).FirstOrDefault();
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        /// <summary>
        /// Only the rectangle and current colour are recorded here, whereas Unity draws the
        /// texture.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) => Host.Drawn.Add((position, color));
    }

    public class WWW
    {
        public static string EscapeURL(string s) => EscapeURL(s, Encoding.UTF8);
        public static string EscapeURL(string s, Encoding e) => HttpUtility.UrlEncode(s, e);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene loads at the end of the frame: the objects not kept are destroyed and its builder runs.</summary>
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
    }
}
