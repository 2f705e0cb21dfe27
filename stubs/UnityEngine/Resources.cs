// Stand-in for the engine's Resources, assets and the download cache. Resources reads files from
// data/Resources beside the program; the code that plays the engine (the start, a test) registers
// GameObject trees under a prefab's path, since prefabs are engine assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] m_bytes;
        public TextAsset(byte[] bytes) { m_bytes = bytes; }
        public byte[] bytes { get { return m_bytes; } }
        public string text
        {
            get
            {
                int skip = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_bytes, skip, m_bytes.Length - skip);
            }
        }
        public override string ToString() { return text; }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_registered = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        private static readonly string[] s_textExt = { ".txt", ".bytes", ".xml", ".json", ".csv", ".ini" };

        public static string Folder { get { return Application.dataPath + "/Resources"; } }

        // Registers an asset (a prefab's GameObject tree) under its path, as the engine's asset database holds it.
        public static void Register(string path, Object asset) { s_registered[path] = asset; }
        public static void Unregister(string path) { s_registered.Remove(path); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            Object asset;
            if (s_registered.TryGetValue(path, out asset) && asset != null && type.IsInstanceOfType(asset)) return asset;
            if (type.IsAssignableFrom(typeof(TextAsset)) && Directory.Exists(Folder))
            {
                // The engine's lookup ignores letter case, as this machine's file system does not.
                string[] files = Directory.GetFiles(Folder, "*", SearchOption.AllDirectories);
                foreach (string ext in s_textExt)
                {
                    string file = Array.Find(files, f => string.Equals(f.Substring(Folder.Length + 1).Replace('\\', '/'), path + ext, StringComparison.OrdinalIgnoreCase));
                    if (file != null) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(path) };
                }
            }
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            UnloadedCount++;
            return new AsyncOperation { isDone = true };
        }

        // How many times unused assets were unloaded, as the engine's profiler would show.
        public static int UnloadedCount { get; private set; }
    }

    // The engine's download cache, kept in a folder of the persistent data path.
    public static class Caching
    {
        private static string Folder { get { string d = Application.persistentDataPath + "/Cache"; Directory.CreateDirectory(d); return d; } }
        public static bool ready { get { return true; } }
        public static bool enabled { get; set; } = true;
        public static long maximumAvailableDiskSpace { get; set; } = 4L * 1024 * 1024 * 1024;
        public static long spaceOccupied
        {
            get
            {
                long size = 0;
                foreach (string f in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories)) size += new FileInfo(f).Length;
                return size;
            }
        }
        public static long spaceFree { get { return maximumAvailableDiskSpace - spaceOccupied; } }
        public static bool CleanCache()
        {
            Directory.Delete(Folder, true);
            return true;
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    // Immediate-mode GUI draws nothing here: there is no renderer.
    public static class GUI
    {
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static bool Button(Rect position, string text) { return false; }
    }
}
