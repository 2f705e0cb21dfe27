/*
 * Loads a server directory from XML. Load tries the file at the given path, and if that gives no
 * zones it falls back to the "dirsvr_tree" TextAsset in Resources. LoadTextFileCallback parses the
 * text with Mono's SecurityParser. Under each "DirTree" child it looks for the element tagged
 * "EntryId" plus the server id stored by Load, and passes that element to LoadDirTree, which adds
 * one zoneInfo per "Server" element. Load returns true in every case, so callers read the outcome
 * from loadOK and dirtree.
 */
using System.Collections.Generic;
using UnityEngine;
using Mono.Xml;

namespace JALBEREN
{
    public class ServerList
    {
        /// <summary>
        /// Set to true when a matching EntryId element is found.
        /// </summary>
        public bool loadOK;
        /// <summary>
        /// LoadDirTree fills WorldId, Name, NewFlag, OperFlag and zoneIP; BusyFlag and port are
        /// filled only by LoadZoneBaseCfg.
        /// </summary>
        public class zoneInfo
        {
            public int type;		//无值, 或值为0时：是正式区， 大于0：是测试区。目前大于0时指向是同一个索引
            public int WorldId;	//世界id
            public int OperFlag;	//是否隐藏
            public int NewFlag;	//是否为NEW
            public string BusyFlag;	// 是否繁忙
            public string Name;		//区名
            public string zoneIP;		//该区的ip地址
            public short port;
        };
        public class dirtreeInfo
        {
            public string accountIP;	//登陆服务器
            public short port;
            public int zoneCount;
            public List<zoneInfo> zInfos = new List<zoneInfo>();
        };

        /// <summary>
        /// Null until the first non-empty parse, and replaced on every non-empty parse, so a parse
        /// with no matching entry leaves a fresh dirtree with zoneCount 0.
        /// </summary>
        public dirtreeInfo dirtree;
        private int m_serverId;

        /// <summary>
        /// Null or empty text returns at once and leaves dirtree as it was. For example, a server
        /// id of 3 matches the tag "EntryId3". The break stops only the search inside one DirTree
        /// section, so a matching entry in a later DirTree section adds its zones to the same
        /// dirtree.
        /// </summary>
        public void LoadTextFileCallback(string text)
        {
            if (string.IsNullOrEmpty(text))
                return;

            SecurityParser parser = new SecurityParser();
            parser.LoadXml(text);
            System.Security.SecurityElement info_body = parser.ToXml();
            int id = m_serverId;
            dirtree = new dirtreeInfo();
            if (info_body != null && info_body.Children != null)
            {
                for (int i = 0; i < info_body.Children.Count; i++)
                {
                    System.Security.SecurityElement section = info_body.Children[i] as System.Security.SecurityElement;
                    if (section.Tag == "DirTree")
                    {
                        // A failed int.Parse inside LoadDirTree is logged here and ends the search
                        // in that section. Any zones added before it stay in the list, but
                        // zoneCount keeps its earlier value, 0 for a fresh dirtree, so Load then
                        // uses the fallback.
                        try
                        {
                            for (int j = 0; j < section.Children.Count; j++)
                            {
                                System.Security.SecurityElement item = section.Children[j] as System.Security.SecurityElement;
                                if (item.Tag == "EntryId" + id)
                                {
                                    LoadDirTree(item, ref dirtree);
                                    loadOK = true;
                                    break;
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {                        
                            LOGHelper.Log("LoadDirTree: ", ex.Message);
                            LOGHelper.Log("LoadDirTree: ", ex.StackTrace);
                            if (ex.InnerException != null)
                                LOGHelper.Log("LoadDirTree: ", ex.InnerException.Message);
                        }
                    }
                }
            }
        }

        public bool Load( int serverId, string dirTreeFilePath)
        {
            m_serverId = serverId;

            byte[] bytes = null;
            System.IO.FileStream fileStream = null;
            // This try also catches parse errors thrown from LoadTextFileCallback, which then go
            // on to the fallback below.
            try
            {
                if (System.IO.File.Exists(dirTreeFilePath))
                {
                    System.IO.FileInfo dirTreeFile = new System.IO.FileInfo(dirTreeFilePath);
                    fileStream = dirTreeFile.OpenRead();
                    bytes = new byte[dirTreeFile.Length];
                    fileStream.Read(bytes, 0, (int)dirTreeFile.Length);
                    fileStream.Close();
                    fileStream = null;

                    string strObj = System.Text.Encoding.UTF8.GetString(bytes);
                    LOGHelper.Log("LoadDir:", dirTreeFilePath);
                    LoadTextFileCallback(strObj);
                }
            }
            catch (System.Exception)
            {
                if (fileStream != null)
                    fileStream.Close();
            }

            // The fallback is used when the file is missing or unreadable, when no entry matches,
            // or when the matching entry has no Server children.
            if (dirtree == null || dirtree.zoneCount == 0)
            {
                TextAsset obj = Resources.Load("dirsvr_tree") as TextAsset;
                string text = System.Text.Encoding.UTF8.GetString(obj.bytes);
                LoadTextFileCallback(text);
            }

            return true;
        }

        /// <summary>
        /// Tags are compared case-sensitively: "status" fills NewFlag and "flag" fills OperFlag.
        /// Unknown tags are ignored, and a repeated tag overwrites the earlier value. Each zone is
        /// added to the list before its fields are parsed.
        /// </summary>
        void LoadDirTree(System.Security.SecurityElement root, ref dirtreeInfo info)
        {
            if (root == null || root.Children == null)
                return;

            for (int i = 0; i < root.Children.Count; i++)
            {
                System.Security.SecurityElement section = root.Children[i] as System.Security.SecurityElement;
                if (section.Tag == "Server")
                {
                    zoneInfo zone = new zoneInfo();
                    info.zInfos.Add(zone);
                    for (int j = 0; j < section.Children.Count; j++)
                    {
                        System.Security.SecurityElement item = section.Children[j] as System.Security.SecurityElement;
                        if (item.Tag == "WorldID")
                        {
                            zone.WorldId = int.Parse(item.Text);
                        }
                        else if (item.Tag == "Name")
                        {
                            zone.Name = item.Text;
                        }
                        else if (item.Tag == "status")
                        {
                            zone.NewFlag = int.Parse(item.Text);
                        }
                        else if (item.Tag == "flag")
                        {
                            zone.OperFlag = int.Parse(item.Text);
                        }
                        else if (item.Tag == "url")
                        {
                            zone.zoneIP = item.Text;
                        }
                    }
                }
            }
            // Set only after the whole loop finishes, so zoneCount equals the list size after a
            // complete pass.
            info.zoneCount = info.zInfos.Count;
        }

        /// <summary>
        /// Builds one zone from the direct children of root, with every tag checked on its own.
        /// </summary>
        void LoadZoneBaseCfg(System.Security.SecurityElement root, ref dirtreeInfo info)
        {
            if (root == null || root.Children == null)
                return;

            zoneInfo zone = new zoneInfo();
            info.zInfos.Add(zone);
            for (int i = 0; i < root.Children.Count; i++)
            {
                System.Security.SecurityElement section = root.Children[i] as System.Security.SecurityElement;
                if (section.Tag == "WorldId")
                {
                    zone.WorldId = int.Parse(section.Text);
                }
                if (section.Tag == "OperFlag")
                {
                    zone.OperFlag = int.Parse(section.Text);
                }
                if (section.Tag == "NewFlag")
                {
                    zone.NewFlag = int.Parse(section.Text);
                }
                if (section.Tag == "BusyFlag")
                {
                    zone.BusyFlag = section.Text;
                }
                if (section.Tag == "Name")
                {
                    zone.Name = section.Text;
                }
                if (section.Tag == "ConnectUrl")
                {
                    // "host:9000" gives zoneIP "host" and port 9000; a port above 32767 makes
                    // short.Parse throw.
                    string[] array = section.Text.Split(':');
                    zone.zoneIP = array[0];
                    zone.port = short.Parse(array[1]);
                }
            }
        }
    };
}
