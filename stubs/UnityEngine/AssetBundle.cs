// Stand-in for the engine's asset bundles. A bundle is a folder of the project's data (its files are
// its assets, found by their path inside it or by their name) or one file (its only asset). A PNG or
// JPEG file is a Texture2D, any other a TextAsset. Loaded
// bundles are counted; loading one that is loaded already fails as in the engine; Unload frees it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private static readonly List<AssetBundle> s_loaded = new List<AssetBundle>();
        private readonly string m_path;
        private readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        private AssetBundle(string path)
        {
            m_path = Path.GetFullPath(path);
            name = Path.GetFileNameWithoutExtension(path);
        }

        public static AssetBundle[] GetAllLoadedAssetBundles() { return s_loaded.ToArray(); }

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path) && !Directory.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            string full = Path.GetFullPath(path);
            if (s_loaded.Exists(b => b.m_path == full))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            AssetBundle bundle = new AssetBundle(path);
            s_loaded.Add(bundle);
            return bundle;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            return new AssetBundleCreateRequest { assetBundle = LoadFromFile(path), isDone = true };
        }

        private string FindFile(string assetName)
        {
            if (File.Exists(m_path))
            {
                return string.Equals(Path.GetFileNameWithoutExtension(assetName), name, StringComparison.OrdinalIgnoreCase) ? m_path : null;
            }
            string direct = Path.Combine(m_path, assetName);
            if (File.Exists(direct)) return direct;
            string want = Path.GetFileNameWithoutExtension(assetName);
            foreach (string f in Directory.GetFiles(m_path, "*", SearchOption.AllDirectories))
            {
                string rel = Path.GetRelativePath(m_path, f).Replace('\\', '/');
                if (string.Equals(rel, assetName, StringComparison.OrdinalIgnoreCase)) return f;
                if (string.Equals(Path.GetFileNameWithoutExtension(f), want, StringComparison.OrdinalIgnoreCase)) return f;
            }
            return null;
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type)
        {
            if (m_destroyed || string.IsNullOrEmpty(name)) return null;
            Object asset;
            if (!m_assets.TryGetValue(name, out asset))
            {
                string file = FindFile(name);
                if (file == null) return null;
                byte[] bytes = File.ReadAllBytes(file);
                Texture2D tex = new Texture2D(2, 2);
                asset = tex.LoadImage(bytes) ? (Object)tex : new TextAsset(bytes);
                asset.name = Path.GetFileNameWithoutExtension(file);
                m_assets[name] = asset;
            }
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        // unloadAllLoadedObjects false keeps the assets already handed out; true destroys them too.
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in m_assets.Values) asset.m_destroyed = true;
            }
            m_assets.Clear();
            s_loaded.Remove(this);
            m_destroyed = true;
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    // Bundle dependencies as the build wrote them; the bundles here are built with none.
    public class AssetBundleManifest : Object
    {
        public string[] GetDirectDependencies(string assetBundleName) { return new string[0]; }
    }
}
