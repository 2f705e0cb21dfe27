// Stand-in for the engine's AssetBundle: a named set of loaded objects.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>();

        public Object LoadAsset(string name)
        {
            Object asset;
            return m_assets.TryGetValue(name, out asset) ? asset : null;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            m_assets.Clear();
        }
    }
}
