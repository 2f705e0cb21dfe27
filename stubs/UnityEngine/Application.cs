// Stand-in for the engine's Application, Debug, PlayerPrefs, SystemInfo, Screen and Input on this machine.
// Paths point into folders beside the program: data/ ships with the code, PersistentData/ is written at run time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    /// <summary>
    /// Paths, the PlayerPrefs file and the log event are tied together. persistentDataPath creates
    /// its folder on each read, and PlayerPrefs loads its tab-separated, URI-escaped file from that
    /// folder on first use. Each Debug call prints to the console and then raises
    /// Application.logMessageReceived.
    /// </summary>
    public enum RuntimePlatform { OSXEditor = 0, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
    public enum DeviceType { Unknown = 0, Console = 2, Desktop = 3 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        internal static bool quitRequested;
        private static readonly string s_base = AppContext.BaseDirectory.TrimEnd('/', '\\');

        public static string dataPath { get { return s_base + "/data"; } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static string persistentDataPath { get { return EnsureDir(s_base + "/PersistentData"); } }
        public static string temporaryCachePath { get { return EnsureDir(s_base + "/PersistentData/Temp"); } }
        /// <summary>
        /// Always LinuxPlayer whatever the host, unlike the engine, which reports the platform it
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return false; } }
        public static string version { get { return "1.0"; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        /// <summary>
        /// Only sets quitRequested, unlike the engine's player, which shuts down.
        /// </summary>
        public static void Quit() { quitRequested = true; }
        /// <summary>
        /// Writes the URL to the log instead of opening it as the engine does.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        private static string EnsureDir(string dir)
        {
            Directory.CreateDirectory(dir);
            return dir;
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback cb = logMessageReceived;
            if (cb != null) cb(condition, stackTrace, type);
        }
    }

    public static class Debug
    {
        private static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            string prefix = type == LogType.Log ? "" : "[" + type + "] ";
            Console.WriteLine(prefix + text);
            Application.RaiseLog(text, type == LogType.Log ? string.Empty : Environment.StackTrace, type);
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
    }

    // Keeps its values in a file in the persistent data folder.
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> s_values;

        private static string FilePath { get { return Application.persistentDataPath + "/PlayerPrefs.txt"; } }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (s_values == null)
                {
                    s_values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) s_values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                        }
                    }
                }
                return s_values;
            }
        }

        /// <summary>
        /// Rewrites the whole file on every set, and DeleteKey and DeleteAll do the same, unlike
        /// the engine, which writes PlayerPrefs to disk only on Save or on quit.
        /// </summary>
        private static void Set(string key, string value) { Values[key] = value; Save(); }
        private static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetString(string key, string value) { Set(key, value ?? string.Empty); }
        public static int GetInt(string key, int defaultValue) { int v; return int.TryParse(Get(key), out v) ? v : defaultValue; }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { return Get(key) ?? defaultValue; }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in Values) lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
            File.WriteAllLines(FilePath, lines);
        }
    }

    // Reports this machine; it has no graphics device. A test may set the model and graphics device it plays.
    public static class SystemInfo
    {
        public static string deviceModel { get; set; } = "PC";
        public static string deviceName { get { return Environment.MachineName; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string deviceUniqueIdentifier { get { return Environment.MachineName.GetHashCode().ToString("x8"); } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        public static int graphicsMemorySize { get; set; }
        public static string graphicsDeviceName { get; set; } = "Null Device";
        public static int graphicsPixelFillrate { get; set; } = -1;
        public static bool supportsImageEffects { get; set; } // no graphics device: false unless a test sets it
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static bool fullScreen { get; set; }
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; fullScreen = fullscreen; }
    }
    public enum KeyCode { None = 0, Return = 13, A = 97, F1 = 282 }

    public struct Touch
    {
    }

    // No touch screen, mouse or keyboard is attached; a test may set the pointer and buttons.
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static readonly bool[] mouseButtonDown = new bool[3]; // set by a test for the frames it presses
        public static bool GetMouseButtonDown(int button) { return button >= 0 && button < mouseButtonDown.Length && mouseButtonDown[button]; }
    }
}
