// A plain stand-in for the Unity engine (the engine is not rebuilt): the player's clock, log, saved
// preferences, resources and input, and the world components, with no rendering, sound or physics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.step;
    }

    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, IPhonePlayer, Android }

    public static class Application
    {
        static string dataPath = Path.GetFullPath("save");

        /// <summary>Where the saves and the player log live; the host or a test sets it.</summary>
        public static string persistentDataPath
        {
            get { return dataPath; }
            set
            {
                dataPath = Path.GetFullPath(value);
                Directory.CreateDirectory(dataPath);
                PlayerPrefs.Load();
            }
        }

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        /// <summary>The game assembly's version, standing in for the player settings.</summary>
        public static string version => AppDomain.CurrentDomain.GetAssemblies()
            .FirstOrDefault(a => a.GetName().Name == "Game")?.GetName().Version.ToString(3) ?? "";

        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
    }

    /// <summary>Writes to Player.log in the persistent data folder, as the engine writes its player log.</summary>
    public static class Debug
    {
        static StreamWriter writer;
        static string writerPath;

        public static void Log(object message)
        {
            string path = Path.Combine(Application.persistentDataPath, "Player.log");
            if (path != writerPath)
            {
                writer?.Dispose();
                Directory.CreateDirectory(Application.persistentDataPath);
                writer = new StreamWriter(path, false) { AutoFlush = true };
                writerPath = path;
            }
            writer.WriteLine(message);
        }

        internal static void LogException(Exception exception) => Log(exception);
    }

    /// <summary>Values by key, typed as the engine keeps them, saved to PlayerPrefs.txt in the persistent data folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                    Load();
                return values;
            }
        }

        internal static void Load()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(FilePath))
                return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] parts = line.Split('\t', 3);
                if (parts.Length < 3)
                    continue;
                values[parts[0]] = parts[1] switch
                {
                    "int" => int.Parse(parts[2], CultureInfo.InvariantCulture),
                    "float" => float.Parse(parts[2], CultureInfo.InvariantCulture),
                    _ => parts[2],
                };
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "\t" + kv.Value switch
            {
                int i => "int\t" + i.ToString(CultureInfo.InvariantCulture),
                float f => "float\t" + f.ToString("R", CultureInfo.InvariantCulture),
                _ => "string\t" + kv.Value,
            }));
        }

        static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteAll() => Values.Clear();
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/&lt;path&gt;.txt beside the build; null when there is none.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (typeof(T) != typeof(TextAsset) || !File.Exists(file))
                return null;
            return (T)(Object)new TextAsset(File.ReadAllText(file)) { name = path };
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>The player's input, fed by the host: no touches, and a left mouse button with its movement.</summary>
    public static class Input
    {
        public static bool mouseHeld;
        public static float mouseX, mouseY;
        static readonly Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
    }

    public class Camera : Behaviour
    {
        /// <summary>The camera of the first active object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")
            .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public static class RenderSettings
    {
        public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public class AudioClip : Object { }

    /// <summary>A stand-in for the speaker: it plays nothing, so it is never playing.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying => false;

        public void Play() { }
    }
}
