/*
 * Maps resource keys to asset bundle names, file paths and clip groups, kept in four dictionaries,
 * one per level of detail. The builder side collects entries through Add, Replace or its own Load
 * and writes them out as tab-separated text with Save. The loader side rebuilds the maps from an
 * XML text asset and answers lookups through GetResType, falling back from a specific level to the
 * universal map. Both sides read entries through MapDictXml.LoadXml and keep the first entry seen
 * for a key in each map. The two static factory methods return a fresh, empty object on each call.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResNameMapper
{
    /// <summary>
    /// High is 0, so a ResType created with new and never filled reports High as its lod.
    /// </summary>
    public enum ResLod
    {
        High = 0,
        Low,       //Lower LOD for Mac, iOS and Android
        Universal,  //Universal is for all unmentioned LOD
        Extreme    //Extreme Lower and it is only for Moba
    };

    /// <summary>
    /// One map entry: the resource name, the bundle it lives in, its file path and its clip group.
    /// </summary>
    private struct ResNode
    {
        /// <summary>
        /// clipGroup starts at 1, but every shown caller overwrites it right after construction.
        /// </summary>
        public ResNode(string resName, string assetBundleName, string filePath)
        {
            ResName = resName;
            AssetBundleName = assetBundleName;
            this.clipGroup = 1;
            this.filePath = filePath;
        }
        public string ResName;
        public string filePath;
        public string AssetBundleName;
        public int clipGroup;
    } ;

    /// <summary>
    /// Lookup result from GetResType. Flag is 1 when an entry was found and 0 when not; the name,
    /// bundle, path and clip group fields are copied from the matched node.
    /// </summary>
    public struct ResType
    {
        public int Flag;

        public string ResName;
        public string AssetBunldeName;
        public string ResPath;
        public string FilePath;

        /// <summary>
        /// Holds the level that was asked for, not the map the entry actually came from; see
        /// GetResType.
        /// </summary>
        public ResLod lod;
        public int clipGroup;
    };

    /// <summary>
    /// Write side: fill the maps, then Save them to a file. Every method returns 0 in the shown
    /// implementation.
    /// </summary>
    public interface MapperBuliderInterface
    {
        void Clear();
        int Add(string ResName, int Flag, string ExName, string filePath, ResLod lod = ResLod.Universal, int clipGroup = 1);
        int Replace(string key, string exName, string filePath, ResLod lod = ResLod.Universal, int clipGroup = 1);
        int Save(string FilePath);
    }

    /// <summary>
    /// Read side: Load a map file once, then call GetResType for each key.
    /// </summary>
    public interface MapperLoaderInterface
    {
        int Load(TextAsset FileObj);
        ResType GetResType(string KeyName, ResLod lod = ResLod.Universal);
    }

    /// <summary>
    /// Each call builds a new builder, so two callers never share maps.
    /// </summary>
    public static MapperBuliderInterface GetBuilderIns()
    {
        MapperBuliderInterface ji = new MapperBuliderImplement();
        return ji;
    }

    public static MapperLoaderInterface GetLoadIns()
    {
        MapperLoaderInterface ji = new MapperLoaderImplement();
        return ji;
    }

    /// <summary>
    /// Keys are stored exactly as given, with no case change, unlike the loader, which lowercases
    /// them.
    /// </summary>
    public class MapperBuliderImplement : MapperBuliderInterface
    {
        Dictionary<string, ResNode> MapperHigh = new Dictionary<string, ResNode>();
        Dictionary<string, ResNode> MapperLow = new Dictionary<string, ResNode>();
        Dictionary<string, ResNode> MapperExtreme = new Dictionary<string, ResNode>();
        Dictionary<string, ResNode> MapperUniversal = new Dictionary<string, ResNode>();
        public MapperBuliderImplement()
        {

        }

        public void Clear()
        {
            this.MapperHigh.Clear();
            this.MapperLow.Clear();
            this.MapperExtreme.Clear();
            this.MapperUniversal.Clear();
        }

        /// <summary>
        /// Returns the part after the last '/'. For example, "ui/icons/star.png" gives "star.png",
        /// and a path with no slash is returned whole.
        /// </summary>
        string GetResNamebyPath(string PathName)
        {
            string[] strs = PathName.Split('/');
            return strs[strs.Length - 1];
        }

        /// <summary>
        /// Stores the entry only in the map picked by lod, and only if that map does not hold the
        /// key yet. The first Add for a key and level wins and later ones are ignored. The key also
        /// becomes the node's ResName, and Flag is not read.
        /// </summary>
        public int Add(string Key, int Flag, string ExName, string filePath, ResLod lod = ResLod.Universal, int clipGroup = 1)
        {
            string resPath = Key;
            if (lod == ResLod.Universal && !this.MapperUniversal.ContainsKey(Key))
            {
                ResNode node = new ResNode(resPath, ExName, filePath);
                node.clipGroup = clipGroup;
                MapperUniversal[resPath] = node;
            }

            if (lod == ResLod.High && !this.MapperHigh.ContainsKey(Key))
            {
                ResNode node = new ResNode(resPath, ExName, filePath);
                node.clipGroup = clipGroup;
                MapperHigh[resPath] = node;
            }

            if (lod == ResLod.Low && !this.MapperLow.ContainsKey(Key))
            {
                ResNode node = new ResNode(resPath, ExName, filePath);
                node.clipGroup = clipGroup;
                MapperLow[resPath] = node;
            }

            if (lod == ResLod.Extreme && !this.MapperExtreme.ContainsKey(Key))
            {
                ResNode node = new ResNode(resPath, ExName, filePath);
                node.clipGroup = clipGroup;
                MapperExtreme[resPath] = node;
            }

            return 0;
        }

        /// <summary>
        /// Unlike Add, this always overwrites: the old node for key in the chosen map is dropped
        /// and a new one stored. For example, Add("hero", 0, "a.ab", ...) followed by
        /// Replace("hero", "b.ab", ...) leaves "b.ab" as the bundle.
        /// </summary>
        public int Replace(string key, string exName, string filePath, ResLod lod = ResLod.Universal, int clipGroup = 1)
        {
            string resPath = key;
            if (lod == ResLod.Universal)
            {
                this.MapperUniversal.Remove(resPath);
                ResNode node = new ResNode(resPath, exName, filePath);
                node.clipGroup = clipGroup;
                MapperUniversal[resPath] = node;
            }
            if (lod == ResLod.High)
            {
                this.MapperHigh.Remove(resPath);
                ResNode node = new ResNode(resPath, exName, filePath);
                node.clipGroup = clipGroup;
                MapperHigh[resPath] = node;
            }
            if (lod == ResLod.Low)
            {
                this.MapperLow.Remove(resPath);
                ResNode node = new ResNode(resPath, exName, filePath);
                node.clipGroup = clipGroup;
                MapperLow[resPath] = node;
            }
            if (lod == ResLod.Extreme)
            {
                this.MapperExtreme.Remove(resPath);
                ResNode node = new ResNode(resPath, exName, filePath);
                node.clipGroup = clipGroup;
                MapperExtreme[resPath] = node;
            }

            return 0;
        }

        /// <summary>
        /// Appends entries from the XML asset to whatever is already in the maps. Nothing is
        /// cleared first, so under Add's first-wins rule, earlier entries for the same key and
        /// level are kept. The entry's resource name, not its key field, becomes the map key.
        /// Returns 0 even when the list is null.
        /// </summary>
        public int Load(TextAsset FileObj)
        {
            List<MapDictXml> dictlist = new List<MapDictXml>();
            dictlist = MapDictXml.LoadXml(FileObj);
            if (dictlist == null)
            {
                LOGHelper.LogError("ResNamMapper--Load: dictlist is null!");
                return 0;
            }

            for (int i = 0; i < dictlist.Count; i++)
            {
                MapDictXml item = dictlist[i];
                // Only entries with 3, 4, 5 or 6 parameters are taken, matching what the
                // loader accepts.
                if (item.m_ParaNum != 3 && item.m_ParaNum != 4 && item.m_ParaNum != 5 && item.m_ParaNum != 6)
                {
                    continue;
                }

                // Three-parameter entries are always Universal. For the others, an LOD string
                // other than High, Low or Extreme also leaves Universal.
                ResLod lod = ResLod.Universal;
                if (item.m_ParaNum != 3)
                {
                    if (item.m_strLOD == "High")
                    {
                        lod = ResLod.High;
                    }
                    else if (item.m_strLOD == "Low")
                    {
                        lod = ResLod.Low;
                    }
                    else if (item.m_strLOD == "Extreme")
                    {
                        lod = ResLod.Extreme;
                    }
                }

                // Only 5- and 6-parameter entries carry their own clip group; 3- and 4-parameter
                // entries get 1.
                int clipGroup = (item.m_ParaNum == 5 || item.m_ParaNum == 6) ? item.m_clipGroup : 1;
                Add(item.m_strRes, 0, item.m_strTDR, item.m_strPath, lod, clipGroup);
            }

            return 0;
        }

        /// <summary>
        /// Writes one tab-separated line per entry: key, resource name, bundle name, level name,
        /// clip group and file path, ending in a newline. Maps are written in the order Universal,
        /// High, Low, Extreme, and order within a map follows dictionary enumeration.
        /// FileMode.Create truncates any existing file.
        /// </summary>
        public int Save(string FilePath)
        {
            System.IO.FileStream fs = new System.IO.FileStream(FilePath, System.IO.FileMode.Create);
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
            foreach (string Key in MapperUniversal.Keys)
            {
                ResNode node = MapperUniversal[Key];
                sw.Write(string.Format("{0}\t{1}\t{2}\tUniversal\t{3}\t{4}\n", Key, node.ResName, node.AssetBundleName, node.clipGroup, node.filePath));
            }
            foreach (string Key in MapperHigh.Keys)
            {
                ResNode node = MapperHigh[Key];
                sw.Write(string.Format("{0}\t{1}\t{2}\tHigh\t{3}\t{4}\n", Key, node.ResName, node.AssetBundleName, node.clipGroup, node.filePath));
            }

            foreach (string Key in MapperLow.Keys)
            {
                ResNode node = MapperLow[Key];
                sw.Write(string.Format("{0}\t{1}\t{2}\tLow\t{3}\t{4}\n", Key, node.ResName, node.AssetBundleName, node.clipGroup, node.filePath));
            }

            foreach (string Key in MapperExtreme.Keys)
            {
                ResNode node = MapperExtreme[Key];
                sw.Write(string.Format("{0}\t{1}\t{2}\tExtreme\t{3}\t{4}\n", Key, node.ResName, node.AssetBundleName, node.clipGroup, node.filePath));
            }

            // Flush before Close so buffered lines reach the file; closing the writer also closes
            // the underlying FileStream.
            sw.Flush();
            sw.Close();
            return 0;
        }

    }


    /// <summary>
    /// Keys are lowercased both on insert and on lookup, so lookups ignore case.
    /// </summary>
    class MapperLoaderImplement : MapperLoaderInterface
    {
        Dictionary<string, ResNode> MapperHigh = new Dictionary<string, ResNode>();
        Dictionary<string, ResNode> MapperLow = new Dictionary<string, ResNode>();
        Dictionary<string, ResNode> MapperExtreme = new Dictionary<string, ResNode>();
        Dictionary<string, ResNode> MapperUniversal = new Dictionary<string, ResNode>();
        public MapperLoaderImplement()
        {

        }

        /// <summary>
        /// Lowercases the key, then stores the node in the map for lod only if that key is absent,
        /// so the first entry for a key and level wins.
        /// </summary>
        int Add(string KeyName, string ResName, string ExName, string filePath, ResLod lod, int clipGroup)
        {

            KeyName = KeyName.ToLower();
            if (lod == ResLod.Universal && !this.MapperUniversal.ContainsKey(KeyName))
            {
                ResNode node = new ResNode(ResName, ExName, filePath);
                node.clipGroup = clipGroup;
                MapperUniversal[KeyName] = node;
            }

            if (lod == ResLod.High && !this.MapperHigh.ContainsKey(KeyName))
            {
                ResNode node = new ResNode(ResName, ExName, filePath);
                node.clipGroup = clipGroup;
                MapperHigh[KeyName] = node;
            }

            if (lod == ResLod.Low && !this.MapperLow.ContainsKey(KeyName))
            {
                ResNode node = new ResNode(ResName, ExName, filePath);
                node.clipGroup = clipGroup;
                MapperLow[KeyName] = node;
            }

            if (lod == ResLod.Extreme && !this.MapperExtreme.ContainsKey(KeyName))
            {
                ResNode node = new ResNode(ResName, ExName, filePath);
                node.clipGroup = clipGroup;
                MapperExtreme[KeyName] = node;
            }

            return 0;
        }

        /// <summary>
        /// Logs the resource and bundle name of every node in the High, Low and Extreme maps, each
        /// map under its own header line.
        /// </summary>
        void DebugOutAllMap()
        {
            LOGHelper.Log("------------输出High的Map表-------");
            foreach (var pair in MapperHigh)
            {
                ResNode node = pair.Value;
                LOGHelper.Log(node.ResName, ", ", node.AssetBundleName);
            }
            LOGHelper.Log("------------输出Low的Map表-------");
            foreach (var pair in MapperLow)
            {
                ResNode node = pair.Value;
                LOGHelper.Log(node.ResName, ", ", node.AssetBundleName);
            }
            LOGHelper.Log("------------输出Extreme的Map表-------");
            foreach (var pair in MapperExtreme)
            {
                ResNode node = pair.Value;
                LOGHelper.Log(node.ResName, ", ", node.AssetBundleName);
            }
            LOGHelper.Log("------------输出End-------");
        }

        /// <summary>
        /// Clears all four maps first, so each Load replaces the previous table. A null list logs
        /// an error and leaves the maps empty.
        /// </summary>
        public int Load(TextAsset FileObj)
        {
            MapperHigh.Clear();
            MapperLow.Clear();
            MapperUniversal.Clear();
            MapperExtreme.Clear();

            List<MapDictXml> dictlist = new List<MapDictXml>();
            dictlist = MapDictXml.LoadXml(FileObj);
            if (dictlist == null)
            {
                LOGHelper.LogError("ResNamMapper--Load: dictlist is null!");
                return 0;
            }
            // Entries whose parameter count is not between 3 and 6 fall through every branch and
            // are skipped.
            for (int i = 0; i < dictlist.Count; i++)
            {
                if (dictlist[i].m_ParaNum == 3)
                {
                    Add(dictlist[i].m_strKey, dictlist[i].m_strRes, dictlist[i].m_strTDR, dictlist[i].m_strPath, ResLod.Universal, 1);
                }
                else if (dictlist[i].m_ParaNum == 4)
                {
                    // Four-parameter entries take their level from the LOD string, with unknown
                    // strings going to Universal, and always get clip group 1.
                    if (dictlist[i].m_strLOD == "High")
                    {
                        Add(dictlist[i].m_strKey, dictlist[i].m_strRes, dictlist[i].m_strTDR, dictlist[i].m_strPath, ResLod.High, 1);
                    }
                    else if (dictlist[i].m_strLOD == "Low")
                    {
                        Add(dictlist[i].m_strKey, dictlist[i].m_strRes, dictlist[i].m_strTDR, dictlist[i].m_strPath, ResLod.Low, 1);
                    }
                    else if (dictlist[i].m_strLOD == "Extreme")
                    {
                        Add(dictlist[i].m_strKey, dictlist[i].m_strRes, dictlist[i].m_strTDR, dictlist[i].m_strPath, ResLod.Extreme, 1);
                    }
                    else
                    {
                        Add(dictlist[i].m_strKey, dictlist[i].m_strRes, dictlist[i].m_strTDR, dictlist[i].m_strPath, ResLod.Universal, 1);
                    }
                }
                else if (dictlist[i].m_ParaNum == 5 || dictlist[i].m_ParaNum == 6)
                {
                    // Five and six parameters also carry the entry's own clip group; the level is
                    // chosen the same way as for four.
                    if (dictlist[i].m_strLOD == "High")
                    {
                        Add(dictlist[i].m_strKey, dictlist[i].m_strRes, dictlist[i].m_strTDR, dictlist[i].m_strPath, ResLod.High, dictlist[i].m_clipGroup);
                    }
                    else if (dictlist[i].m_strLOD == "Low")
                    {
                        Add(dictlist[i].m_strKey, dictlist[i].m_strRes, dictlist[i].m_strTDR, dictlist[i].m_strPath, ResLod.Low, dictlist[i].m_clipGroup);
                    }
                    else if (dictlist[i].m_strLOD == "Extreme")
                    {
                        Add(dictlist[i].m_strKey, dictlist[i].m_strRes, dictlist[i].m_strTDR, dictlist[i].m_strPath, ResLod.Extreme, dictlist[i].m_clipGroup);
                    }
                    else
                    {
                        Add(dictlist[i].m_strKey, dictlist[i].m_strRes, dictlist[i].m_strTDR, dictlist[i].m_strPath, ResLod.Universal, dictlist[i].m_clipGroup);
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Tries the map for the requested level, then falls back to Universal; Extreme checks
        /// Extreme, then Low, before that fallback. For example, key "Hero" held only in Low and
        /// Universal and asked for with Extreme becomes "hero", misses Extreme, hits Low, and
        /// returns Low's node with lod set to Extreme. Asking with Universal checks only the
        /// universal map.
        /// </summary>
        public ResType GetResType(string KeyName, ResLod lod = ResLod.Universal)
        {
            ResType _ret = new ResType();
            KeyName = KeyName.ToLower();
            if (lod == ResLod.High && MapperHigh.ContainsKey(KeyName))
            {
                ResNode node = MapperHigh[KeyName];
                _ret.ResName = node.ResName;
                _ret.AssetBunldeName = node.AssetBundleName;
                _ret.FilePath = node.filePath;
                _ret.ResPath = KeyName;
                _ret.Flag = 1;
                _ret.lod = lod;
                _ret.clipGroup = node.clipGroup;
                return _ret;
            }

            if (lod == ResLod.Low && MapperLow.ContainsKey(KeyName))
            {
                ResNode node = MapperLow[KeyName];
                _ret.ResName = node.ResName;
                _ret.AssetBunldeName = node.AssetBundleName;
                _ret.ResPath = KeyName;
                _ret.FilePath = node.filePath;
                _ret.Flag = 1;
                _ret.lod = lod;
                _ret.clipGroup = node.clipGroup;
                return _ret;
            }

            if (lod == ResLod.Extreme)
            {
                // Picks the Extreme map if it holds the key, otherwise Low; if neither does, it
                // stays null and the universal lookup below runs.
                Dictionary<string, ResNode> MapperExtremeLow = null;
                if (MapperExtreme.ContainsKey(KeyName))
                {
                    MapperExtremeLow = MapperExtreme;
                }
                else if (MapperLow.ContainsKey(KeyName))
                {
                    MapperExtremeLow = MapperLow;
                }

                if (MapperExtremeLow != null)
                {
                    ResNode node = MapperExtremeLow[KeyName];
                    _ret.ResName = node.ResName;
                    _ret.AssetBunldeName = node.AssetBundleName;
                    _ret.ResPath = KeyName;
                    _ret.FilePath = node.filePath;
                    _ret.Flag = 1;
                    _ret.lod = lod;
                    _ret.clipGroup = node.clipGroup;
                    return _ret;
                }
            }

            if (MapperUniversal.ContainsKey(KeyName))
            {
                ResNode node = MapperUniversal[KeyName];
                _ret.ResName = node.ResName;
                _ret.AssetBunldeName = node.AssetBundleName;
                _ret.ResPath = KeyName;
                _ret.FilePath = node.filePath;
                _ret.Flag = 1;
                _ret.lod = lod;
                _ret.clipGroup = node.clipGroup;
                return _ret;
            }

            // Not found: Flag is 0, both names are null, FilePath is empty, clip group is 1 and
            // ResPath holds the lowercased key. lod is never set here, so it reads as High (0)
            // whatever level was asked for.
            _ret.ResName = null;
            _ret.AssetBunldeName = null;
            _ret.ResPath = KeyName;
            _ret.FilePath = string.Empty;
            _ret.Flag = 0;
            _ret.clipGroup = 1;
            return _ret;
        }
    }

}
