// Stand-in for the Unity engine (not the engine's code): the player loop, input, GUI, levels and
// PlayerPrefs, driven by a host through the one class Host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        LeftShift,
        Space
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        public static float GetAxis(string name) => Host.Axes.TryGetValue(name, out float value) ? value : 0;
        public static bool GetKey(KeyCode key) => Host.KeysHeld.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Host.KeysDown.Contains(key);
        public static bool GetMouseButton(int button) => Host.MouseButtons.Contains(button);
        public static Vector3 mousePosition => Host.MousePosition;
    }

    public static class GUI
    {
        public static void Label(Rect position, string text) => Host.Labels.Add(text);
        public static bool Button(Rect position, string text) => Host.Click is Vector2 click && position.Contains(click);
    }

    public static class Application
    {
        internal static int pending = -1;
        public static int loadedLevel { get; internal set; }
        public static int levelCount => Host.Levels.Count;
        public static void LoadLevel(int index) => pending = index;
        public static void Quit() => Host.QuitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Screen
    {
        public static int height => 600;
    }

    /// <summary>Kept in Host.PlayerPrefsFile, one "key=value" a line, so values last from run to run.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(Host.PlayerPrefsFile)
            ? File.ReadAllLines(Host.PlayerPrefsFile).Select(line => line.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        internal static void Reload() => values = null;
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetFloat(string key, float value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Host.PlayerPrefsFile)));
            File.WriteAllLines(Host.PlayerPrefsFile, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>
    /// What the host program adds to the engine: the frame step, the level builders, the input
    /// state, the labels drawn this frame, the quit flag and the PlayerPrefs file.
    /// </summary>
    public static class Host
    {
        public static List<Action> Levels = new List<Action>();
        public static Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static HashSet<KeyCode> KeysHeld = new HashSet<KeyCode>(), KeysDown = new HashSet<KeyCode>();
        public static HashSet<int> MouseButtons = new HashSet<int>();
        public static Vector3 MousePosition;
        /// <summary>A click of this frame, from the screen's top left.</summary>
        public static Vector2? Click;
        public static List<string> Labels = new List<string>();
        public static bool QuitRequested;
        public static string PlayerPrefsFile { get; private set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "playerprefs.txt");

        /// <summary>Starts a new run: no objects, no input, the clock at 0, PlayerPrefs from that file.</summary>
        public static void Reset(string playerPrefsFile)
        {
            Destroy(GameObject.all);
            Axes.Clear(); KeysHeld.Clear(); KeysDown.Clear(); MouseButtons.Clear(); Labels.Clear();
            Click = null;
            QuitRequested = false;
            Time.time = 0;
            Application.loadedLevel = 0;
            Application.pending = -1;
            PlayerPrefsFile = playerPrefsFile;
            PlayerPrefs.Reload();
        }

        /// <summary>One frame: Awake and Start where due, Update, LateUpdate, OnGUI, then a level load asked for.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null).ToArray())
                go.Wake();
            foreach (MonoBehaviour b in Live())
                if (b.enabled && !b.started && b.gameObject.live)
                {
                    b.started = true;
                    b.Call("Start");
                }
            // OnGUI runs for the input event (the click), then again to draw: the labels kept are the second's.
            foreach (string message in new[] { "Update", "LateUpdate", "OnGUI", "OnGUI" })
            {
                if (message == "OnGUI")
                    Labels.Clear();
                foreach (MonoBehaviour b in Live())
                    if (b.enabled && b.started && b.gameObject.live)
                        b.Call(message);
                if (message == "OnGUI")
                    Click = null;
            }
            KeysDown.Clear();
            int level = Application.pending;
            Application.pending = -1;
            if (level < 0)
                return;
            if (level >= Levels.Count)
            {
                Debug.Log("Level " + level + " couldn't be loaded: it was not registered");
                return;
            }
            Destroy(GameObject.all.Where(g => !g.transform.root.gameObject.kept));
            Application.loadedLevel = level;
            Levels[level]();
            foreach (MonoBehaviour b in Live())
                b.Call("OnLevelWasLoaded", level);
        }

        static MonoBehaviour[] Live() => UnityEngine.Object.FindObjectsOfType<MonoBehaviour>();

        static void Destroy(IEnumerable<GameObject> objects)
        {
            foreach (GameObject go in objects.ToArray())
            {
                go.destroyed = true;
                GameObject.all.Remove(go);
            }
        }
    }
}
