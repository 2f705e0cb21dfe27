/*
 * Loads images by URL for callers that implement NetResOnFinish, and keeps them in a memory cache
 * and a disk cache. Load tries the memory cache first, then a default image for an empty URL, then
 * a bundled npc_head image for a string not starting with http: or https:, then a cached file
 * listed in Mapper, and finally a network download. A download reserves a numbered slot under
 * Cache/ through TempUsedIndex, writes the file there, and records it in Mapper and urlMap.txt. It
 * then reloads the file from disk, so every waiting caller gets the same texture. Init, called
 * from Start, sets the index path and reads the map, so it has to run before any download is
 * saved.
 */
using UnityEngine;
using static NetResMgrProxy;
using System.Collections;
using System.Collections.Generic;
using IIPSMobile;
using System.IO;
using JALBEREN;
using System;


public class NetResMgrImp : MonoBehaviour , NetResMgrInterface
{
    
	IIPSMobileData m_factory;
	IIPSMobileDataMgrInterface m_dataMgrInterface;
	IIPSMobileDownloaderInterface m_downloaderInterface;
  	/// <summary>
  	/// Created once by LoadFromNet and handed to the downloader; Update polls only while it still
  	/// holds pending task IDs.
  	/// </summary>
  	IIPSLoadCallback m_downloadCallback;


    /// <summary>
    /// Status written by OnDownloadError and OnDownloadSuccess; these fields are static, so every
    /// instance shares them.
    /// </summary>
    public static class DownloadGlobalVariables
    {
        public static bool isDownloadSuccess;
        public static uint errorCode;
        public static string text = string.Empty;
    }


	IIPSMobileDataMgrInterface getDataMgrInterface()
	{
		// The factory and the data manager are created only on the first call; later calls return
		// the cached manager, and if creation returned null the next call tries again with the
		// same factory.
		if (m_dataMgrInterface == null)
		{
			if (m_factory == null)
			{
				m_factory = new IIPSMobile.IIPSMobileData();
			}

			// The doubled braces are escapes for string.Format, so the data manager receives a
			// plain JSON object holding one download.max_download_speed setting.
			string configString = string.Format(@"{{			
                ""download"":
				{{
					""max_download_speed"":10240000
				}}
			}}");
			m_dataMgrInterface = m_factory.CreateDataMgr(configString);
		}

		return m_dataMgrInterface;
	}

    //保存资源的位置索引 有序的
    	string MapFilePath;
    	/// <summary>
    	/// Number of numbered slot files under Cache/; slot indices run from 0 to 1499.
    	/// </summary>
    	const int MaxCacheItem = 1500;
    	static bool bEnableMemoryCache = true;
    	/// <summary>
    	/// Number of textures MemoryMapper holds before the earliest added URL is dropped.
    	/// </summary>
    	const int MaxMemoryCacheItem = 50;

    //内存加载

    struct ResItemMemoryCache {
        public string url;
        public Texture2D tex;
    }
    //资源描述
    struct ResItem
    {
        public string url;
        public int NameIndex;
        public int Size;
        public uint Times;
    }

    bool m_localLoading = false;
    /// <summary>
    /// Slot indices given to downloads that are still running. They are not in Mapper yet, so
    /// GetNoUseIndex skips them as well, and RemoveTempIndex frees each one when its download ends.
    /// </summary>
    List<int> TempUsedIndex = new List<int>();
    //当前临时的资源定位
    Dictionary<string, ResItem> Mapper = new Dictionary<string, ResItem>();
    //内存当前临时资源bitmap定位
    Dictionary<string, ResItemMemoryCache> MemoryMapper = new Dictionary<string, ResItemMemoryCache>();
    /// <summary>
    /// MemoryMapper keys in the order they were added, used for first-in first-out eviction.
    /// </summary>
    Queue<string> MemoryMapperQueue = new Queue<string>();

    public class LocalLoadInfo
    {
        public string url;
        public NetResOnFinish callback;
        public object userData;
        public List<WaitItem> notifyList;
    }
    Queue<LocalLoadInfo> m_localLoadQueue = new Queue<LocalLoadInfo>();
    uint TaskID;

    //当前下载资源列表
    class DownItem
    {
        public uint TaskID;
        public int Index;
        public string Url;
        public NetResOnFinish WhoLoad;
        public object UserData;
        /// <summary>
        /// Callers that asked for the same URL while this download ran; they get the same result as
        /// WhoLoad.
        /// </summary>
        public List<WaitItem> mSameUrlList = new List<WaitItem>();
    }
    /// <summary>
    /// Downloads in progress, keyed by task ID; MayLoadFromNet scans it so a request can join a
    /// running download of the same URL.
    /// </summary>
    Dictionary<uint, DownItem> DownWaitter = new Dictionary<uint, DownItem>();



    void Add2Mapper(ResItem item)
    {
        // The first entry for a URL is kept, and later ones for the same URL are dropped.
        if (Mapper.ContainsKey(item.url))
        {
            return;
        }
        Mapper[item.url] = item;
    }



    void AddMapperByLines(string StrLine)
    {
        // MapperSave writes url, index, size and times, each followed by a tab, so a good line
        // splits into five parts; a line with fewer than four parts is skipped.
        string[] subs = StrLine.Split(new char[] { '\t' });
        if (subs.Length < 4)
            return;

        ResItem Res = new ResItem();

        Res.url = subs[0];
        Res.NameIndex = int.Parse(subs[1]);
        Res.Size = int.Parse(subs[2]);
        Res.Times = uint.Parse(subs[3]);

        Add2Mapper(Res);
    }

    //载入保存资源位置的列表
    void MapperLoad()
    {
        FileInfo t = new FileInfo(MapFilePath);
        // Mapper is cleared before the existence check, so a missing index file leaves an empty
        // map and every URL is downloaded again.
        Mapper.Clear();
        if (!t.Exists)
        {
            return;
        }

        FileStream fs2 = new FileStream(MapFilePath, FileMode.OpenOrCreate, FileAccess.Read);
        StreamReader reader = new StreamReader(fs2);

        reader.BaseStream.Seek(0, SeekOrigin.Begin);

        string line;
        do
        {
            line = reader.ReadLine();
            if (line != null)
            {
                AddMapperByLines(line);
            }
        } while (line != null);
        reader.Close();
    }

    //保存资源位置的列表
    void MapperSave()
    {
        // Each save deletes the file and rewrites it in full from Mapper, so its lines follow the
        // dictionary's enumeration order.
        FileInfo t = new FileInfo(MapFilePath);
        if (t.Exists)
        {
            File.Delete(MapFilePath);
        }

        FileStream fs2 = new FileStream(MapFilePath, FileMode.OpenOrCreate);
        StreamWriter sw = new StreamWriter(fs2);

        foreach (string str in Mapper.Keys)
        {
            ResItem Res = Mapper[str];
            string Line = string.Format("{0}\t{1}\t{2}\t{3}\t\n",
                str, Res.NameIndex.ToString(), Res.Size.ToString(), Res.Times.ToString());
            sw.Write(Line);
        }
        sw.Close();
    }

    public static void EnableMemoryCache(bool bEnable)
    {
        bEnableMemoryCache = bEnable;
        LOGHelper.Log("Net res memory cache open: ", bEnable.ToString());
    }

    public void EnqueueMemoryCache(Texture2D tex, string url)
    {
        //不开启内存储存直接返回
        if (!bEnableMemoryCache)
            return;

        // ResItemMemoryCache is a struct, so the entry is copied out, changed and stored back; the
        // URL keeps its old place in the eviction queue.
        if (MemoryMapper.ContainsKey(url))
        {
            ResItemMemoryCache item = MemoryMapper[url];
            item.tex = tex;
            MemoryMapper[url] = item;
        }
        else
        {
            ResItemMemoryCache Res = new ResItemMemoryCache();
            Res.url = url;
            Res.tex = tex;

            MemoryMapper.Add(url, Res);
            MemoryMapperQueue.Enqueue(url);

            //超过上限删除最老加载的资源
            if (MemoryMapperQueue.Count > MaxMemoryCacheItem)
            {
                string str = MemoryMapperQueue.Dequeue();
                MemoryMapper.Remove(str);
            }
        }
    }

    /// <summary>
    /// Rebuilds Mapper from urlMap.txt in the asset bundle folder and forgets running downloads and
    /// reserved slots. The reserved slots are cleared together with DownWaitter because they belong
    /// to those downloads.
    /// </summary>
    public void Init()
    {
        MapFilePath = AppMgr.Instance.ExtAssetBunldePath + "urlMap.txt";

        MapperLoad();
        DownWaitter.Clear();
        TempUsedIndex.Clear();
    }

    private void Start()
    {
        // Stores this component in NetResCtrl.mImp before loading the index; the Cache folder is
        // created afterwards, and a failure there is only logged.
        NetResCtrl.mImp = this;

        Init();

        //创建Cache目录
        try
        {
            if (!Directory.Exists(AppMgr.Instance.ExtAssetBunldePath + "Cache"))
            {
                Directory.CreateDirectory(AppMgr.Instance.ExtAssetBunldePath + "Cache");
            }
        }
        catch (Exception e)
        {
            LOGHelper.Log("创建临时目录失败" + e.ToString());
        }
    }

    private void Update()
    {
        // Polls the data manager every frame while the IIPS callback still has pending tasks.
        if (m_downloadCallback != null && m_downloadCallback.haveTask())
        {
            IIPSMobileDataMgrInterface tmpDataMrg = getDataMgrInterface();
            if (tmpDataMrg != null)
            {
                tmpDataMrg.PollCallBack();
            }
        }
        
        // At most one queued local load starts per frame, and only when no WaitForLocalLoad is
        // running, since that coroutine sets m_localLoading and wwwLoadDone clears it.
        if (m_localLoading)
            return;

        if (m_localLoadQueue.Count == 0)
            return;

        LocalLoadInfo loadInfo = m_localLoadQueue.Dequeue();
        StartCoroutine(WaitForLocalLoad(loadInfo.url, loadInfo.callback, loadInfo.userData, loadInfo.notifyList));
    }

    //URL 和本地通过序列加上二位单位计算 最大支持1000多条
    string GetCacheLocalUrlByIndex(int Index)
    {
        string str = "file://" + AppMgr.Instance.ExtAssetBunldePath + "Cache/" + Index.ToString();
        return str;
    }

    string GetDefaultLocalUrl()
    {
        string str = AppMgr.Instance.StreamAssetsPathURL + "npc_head/15.jpg";
        return str;
    }

    string GetNpcHeadLocalUrl(string url)
    {
        // A string that is not a URL is used as a file name in the npc_head folder; for example,
        // "12" maps to npc_head/12.jpg.
        string str = AppMgr.Instance.StreamAssetsPathURL + "npc_head/" + url + ".jpg";

        return str;
    }

    string GetCacheLocalPathByIndex(int Index)
    {
        string str =  AppMgr.Instance.ExtAssetBunldePath + "Cache/" + Index.ToString();
        return str;
    }

    /// <summary>
    /// Reads the first two bytes and joins their decimal forms; bytes 71 and 73 give "7173", the
    /// only value that returns true. A file shorter than two bytes makes the read throw, which is
    /// caught and logged, and the method returns false.
    /// </summary>
    private static bool IsAllowedExtension(string fileLocalPath)
    {
        FileStream fs = new FileStream(fileLocalPath, FileMode.Open, FileAccess.Read);
        BinaryReader r = new BinaryReader(fs);
        string fileclass = "";
        try
        {
            LOGHelper.Log("NetResMgrImp.IsAllowedExtension: oper file:", fileLocalPath);
            byte buffer = r.ReadByte();
            fileclass = buffer.ToString();
            buffer = r.ReadByte();
            fileclass += buffer.ToString();
            r.Close();
        }
        catch
        {
            LOGHelper.Log("NetResMgrImp.IsAllowedExtension:failed oper file:", fileLocalPath);
        }
        fs.Close();
        if (fileclass == "7173")
        {
            return true;
        }
        return false;
    }
    
    IEnumerator WaitForLocalLoad(string url, NetResOnFinish WhoLoad,object UserData, List<WaitItem> NotifyList)
    {
        // The flag is set before the first yield, so Update starts no queued local load until
        // wwwLoadDone clears it. Mapper must hold the URL or this lookup throws, which is why
        // every caller adds or checks the entry first.
        m_localLoading = true;
        ResItem item = Mapper[url];
        string FilePath = GetCacheLocalUrlByIndex(item.NameIndex);
        
        LOGHelper.Log("Local load: url:" + url + ", FilePath:" + FilePath);
        WWW www = new WWW(FilePath);

        yield return www;

        bool afreshLoad = false;
        // On error every caller gets the error, and m_localLoading is cleared so queued local loads
        // can start.
        if (!string.IsNullOrEmpty(www.error))
        {
            LOGHelper.LogWarning("DownloadPic failed. url: " + url + "\n FilePath:" + FilePath + "\n   error: " + www.error);
            wwwLoadDone(www, url, WhoLoad, UserData, NotifyList, FilePath);
            yield break;
        }
        
        string fileLocalPath = GetCacheLocalPathByIndex(item.NameIndex);
        
        // A cached file that passes the two-byte check is decoded with GifHelper and overwritten
        // with PNG bytes, then read again through WWW below, so the texture comes from the PNG.
        // Any other file has its downloaded bytes written back unchanged.
        if (IsAllowedExtension(fileLocalPath))
        {
            using (MemoryStream stream = new MemoryStream(www.bytes))
            {
                Texture2D tex = GifHelper.GifToTexture(stream, 0);
                if (null != tex)
                {
                    byte[] pngBytes = tex.EncodeToPNG();
                    if (null != pngBytes)
                    {
                        afreshLoad = true;
                        FileStream file = new FileStream(fileLocalPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        file.Write(pngBytes, 0, pngBytes.Length);
                        file.Close();
                    }
                    else
                    {
                        LOGHelper.Log("pngBytes is null");
                    }
                }
                else
                {
                    LOGHelper.LogError("-MSDKUserMgr::DownloadPic tex is null");
                }

            }
        }
        else
        {
            FileStream file = new FileStream(fileLocalPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            file.Write(www.bytes, 0, www.bytes.Length);
            file.Close();
        }
        
        // afreshLoad is true only when PNG bytes were written; otherwise the first WWW result,
        // whose texture came from the original bytes, is delivered.
        if (afreshLoad)
        {
            www = new WWW(FilePath);
            yield return www;
        }
        wwwLoadDone(www, url, WhoLoad, UserData, NotifyList, FilePath);
    }

    void wwwLoadDone(WWW www,string url, NetResOnFinish WhoLoad, object UserData, List<WaitItem> NotifyList, string FilePath)
    {
       
        // m_localLoading is cleared only inside this branch; both callers yield on the WWW first,
        // which completes it.
        if (www.isDone)
        {
            // On success, WhoLoad and then each waiter in NotifyList receive the same Texture2D,
            // and it is stored in the memory cache under the requested URL.
            if (www.error == null || www.error == string.Empty)
            {
                Texture2D loadedTex = www.texture;
                WhoLoad.OnLoadFinish(url, null, loadedTex, UserData);

                if (NotifyList != null)
                {
                    for (int i = 0; i < NotifyList.Count; i++)
                    {
                        WaitItem item = NotifyList[i];
                        item.WhoLoad.OnLoadFinish(item.Url, null, loadedTex, item.UserData);
                    }
                }

                EnqueueMemoryCache(loadedTex, url);
            }
            else
            {
                LOGHelper.Log("WWW load 失败:", url);
                WhoLoad.OnLoadFinish(url, www.error, null, UserData);
                
               
                if (NotifyList != null)
                {
                    for (int i = 0; i < NotifyList.Count; i++)
                    {
                        WaitItem item = NotifyList[i];
                        item.WhoLoad.OnLoadFinish(item.Url, www.error, null, item.UserData);
                    }
                }
            }

            m_localLoading = false;
        }
    }

    //直接从本地读取
    void LoadFromLocal(string url, NetResOnFinish WhoLoad, object UserData, List<WaitItem> NotifyList)
    {
        StartCoroutine(WaitForLocalLoad(url, WhoLoad, UserData, NotifyList));
    }

    //通过队列保证单个加载时间长的问题
    void addToLocalLoadSequence(string url, NetResOnFinish WhoLoad, object UserData,List<WaitItem> NotifyList)
    {
        LocalLoadInfo item = new LocalLoadInfo();
        item.url = url;
        item.callback = WhoLoad;
        item.userData = UserData;
        item.notifyList = NotifyList;
        m_localLoadQueue.Enqueue(item);
    }

    //加载默认
    IEnumerator WaitForDefaultLocalLoad(string url, NetResOnFinish WhoLoad, object UserData)
    {
        // The URL passed in, often empty, serves only as the callback argument and the memory
        // cache key; the file read is always npc_head/15.jpg.
        string FilePath = GetDefaultLocalUrl();
        WWW www = new WWW(FilePath);
        yield return www;
        if (www.isDone)
        {
            if (www.error == null || www.error == string.Empty)
            {
                WhoLoad.OnLoadFinish(url, null, www.texture, UserData);
                EnqueueMemoryCache(www.texture, url);
            }
            else
            {
                WhoLoad.OnLoadFinish(url, www.error, null, UserData);
            }

        }
    }

    void LoadDefaultLocal(string url, NetResOnFinish WhoLoad, object UserData)
    {
        StartCoroutine(WaitForDefaultLocalLoad(url, WhoLoad, UserData));
    }

    IEnumerator WaitForNpcHeadLocalLoad(string url, NetResOnFinish WhoLoad, object UserData)
    {
        string FilePath = GetNpcHeadLocalUrl(url);
        WWW www = new WWW(FilePath);
        yield return www;
        if (www.isDone)
        {
            if (www.error == null || www.error == string.Empty)
            {
                WhoLoad.OnLoadFinish(url, null, www.texture, UserData);
                EnqueueMemoryCache(www.texture, url);
            }
            else
            {
                WhoLoad.OnLoadFinish(url, www.error, null, UserData);
            }
        }
    }

    void LoadFromMemory(string url, NetResOnFinish WhoLoad , object UserData)
    {
        StartCoroutine(WaitForMemoryLoad(url, WhoLoad, UserData));
    }

    IEnumerator WaitForMemoryLoad(string url, NetResOnFinish WhoLoad, object UserData)
    {
        // The struct is copied before the yield, so an eviction during the wait does not change
        // the texture delivered; the callback runs after one yield rather than inside Load.
        ResItemMemoryCache cache = MemoryMapper[url];
        yield return 1;
        LOGHelper.Log("Found url in memory: ", url);
        WhoLoad.OnLoadFinish(url, null, cache.tex, UserData);
    }

    void LoadNpcHeadLocal(string url, NetResOnFinish WhoLoad, object UserData)
    {
        StartCoroutine(WaitForNpcHeadLocalLoad(url, WhoLoad, UserData));
    }

    int GetNoUseIndex()
    {
        // Marks every index held by a Mapper entry or by a running download, then returns the
        // lowest free index and reserves it in TempUsedIndex. Example: with 0 and 1 in Mapper and
        // 2 reserved, it returns 3. When all 1500 are taken it returns -1.
        bool[] UsedList = new bool[MaxCacheItem];

        for (int i = 0; i < UsedList.Length; i++)
        {
            UsedList[i] = false;
        }

        foreach (string str in Mapper.Keys)
        {
            ResItem Res = Mapper[str];
            if (Res.NameIndex < 0 || Res.NameIndex >= MaxCacheItem)
            {
                LOGHelper.LogError("Res GetNoUseIndex Error!!! max=", MaxCacheItem, ", Now=", Res.NameIndex);
            }

            UsedList[Res.NameIndex] = true;
        }

        for (int i = 0; i < TempUsedIndex.Count; i++)
        {
            UsedList[TempUsedIndex[i]] = true;
        }

        for (int i = 0; i < UsedList.Length; i++)
        {
            if (!UsedList[i])
            {
                TempUsedIndex.Add(i);
                return i;
            }
        }

        LOGHelper.LogError("Res GetNoUseIndex Error!!! Not Can Use Index");
        return -1;
    }

    /// <summary>
    /// Below the limit a free index is used. At the limit, the entry with the largest Times is
    /// dropped from Mapper and the index file, and its index is reused. That index is also added to
    /// TempUsedIndex.
    /// </summary>
    int GetFreeIndex()
    {
        if (Mapper.Count < MaxCacheItem)
        {
            return GetNoUseIndex();
        }

        // Example at the limit: entries with Times 100, 250 and 175 make the entry with 250 the
        // one removed, and its index goes to the new download.
        uint OldTime = 0;
        string Url = string.Empty;
        foreach (string str in Mapper.Keys)
        {
            ResItem Res = Mapper[str];
            if (OldTime < Res.Times)
            {
                Url = str;
                OldTime = Res.Times;
            }
        }
        ResItem OldRes = Mapper[Url];
        Mapper.Remove(Url);

        // The index file is rewritten at once, so it no longer lists the removed URL whose file is
        // about to be replaced.
        MapperSave();
        TempUsedIndex.Add(OldRes.NameIndex);

        return OldRes.NameIndex;
    }
    void Add2DownWaitQueue(DownItem item)
    {
        // A task ID that is already registered keeps its first DownItem, and the new one is
        // dropped.
        if (DownWaitter.ContainsKey(item.TaskID))
        {
            return;
        }

        DownWaitter[item.TaskID] = item;
    }

	IIPSMobileDownloaderInterface getDownloaderInterface(IIPSMobileDataMgrInterface dataMgr)
	{
		if (m_downloaderInterface == null)
		{
			m_downloaderInterface = dataMgr.GetDataDownloader(true);
		}

		return m_downloaderInterface;
	}

    uint GetNextTaskID()
    {
        return ++TaskID;
    }

    IEnumerator LoadFromNetV2(string url, NetResOnFinish WhoLoad, object UserData)
    {
        // The slot is reserved in TempUsedIndex before the yield, so another download starting
        // meanwhile cannot get the same index; any old file in the slot is deleted first.
        int Index = GetFreeIndex();

        string DownPath = GetCacheLocalPathByIndex(Index);
        FileInfo t = new FileInfo(DownPath);
        
        if (t.Exists)
        {
            File.Delete(DownPath);
        }

        DownItem pk = new DownItem();

        pk.TaskID = GetNextTaskID();
        pk.Index = Index;
        pk.Url = url;
        pk.WhoLoad = WhoLoad;
        pk.UserData = UserData;

        // Registered before the request starts, so Load calls for the same URL made while it runs
        // join mSameUrlList instead of downloading again.
        Add2DownWaitQueue(pk);

        LOGHelper.Log("Load From Net v2,taskid = ", pk.TaskID, ", url = ", url);
        
        WWW www = new WWW(url);
        yield return www;

        // Only a task that is still registered is finished here. It is unregistered and its temp
        // index freed before the result is checked, so both success and failure release the slot.
        if (DownWaitter.ContainsKey(pk.TaskID))
        {
            DownItem item = DownWaitter[pk.TaskID];
            DownWaitter.Remove(pk.TaskID);
            RemoveTempIndex(item.Index);

            if (string.IsNullOrEmpty(www.error))
            {
                //新增判断 判断是gif还是png图片，gif图片额外处理
                string type;
                // The CONTENT-TYPE response header decides the format; a missing header leaves
                // type null, and the bytes are saved as they are.
                www.responseHeaders.TryGetValue("CONTENT-TYPE",out type);
                if (type == "image/gif")
                {
                    using (MemoryStream stream = new MemoryStream(www.bytes))
                    {
                        Texture2D tex = GifHelper.GifToTexture(stream, 0);
                        if (null != tex)
                        {
                            byte[] pngBytes = tex.EncodeToPNG();
                            if (null != pngBytes)
                            {
                                try
                                {
                                    // FileMode.Create truncates an existing file, so a shorter PNG
                                    // leaves none of the old bytes behind.
                                    FileStream pngFile = new FileStream(DownPath, FileMode.Create);
                                    pngFile.Write(pngBytes, 0, pngBytes.Length);
                                    pngFile.Close();
                                }
                                catch (Exception e)
                                {
                                    LOGHelper.Log("保存png图片数据出错", e.ToString());
                                }
                            }

                            // The decoded texture is destroyed after encoding; the texture callers
                            // receive is loaded later from the saved file.
                            Destroy(tex);
                        }
                        else
                        {
                            LOGHelper.Log("Load gif failed");
                            // The download is already unregistered, so every caller is told of the
                            // failure here.
                            item.WhoLoad.OnLoadFinish(item.Url, "Load gif failed", null, item.UserData);
                            for (int i = 0; i < item.mSameUrlList.Count; i++)
                            {
                                WaitItem waitItem = item.mSameUrlList[i];
                                waitItem.WhoLoad.OnLoadFinish(waitItem.Url, "Load gif failed", null, waitItem.UserData);
                            }
                            yield break;
                        }

                    }
                }
                else
                {
                    LOGHelper.Log("Save img to file=", DownPath, ", length=", www.bytes.Length);
                    
                    try
                    {
                        FileStream picFile = new FileStream(DownPath, FileMode.Create);
                        picFile.Write(www.bytes, 0, www.bytes.Length);
                        picFile.Close();
                    }
                    catch (Exception e)
                    {
                        LOGHelper.Log("保存png图片数据出错", e.ToString());
                    }
                }

                // The Mapper entry is added even when writing the file threw; Times is set to the
                // current server time and Size is left at 0.
                ResItem Res = new ResItem();
                Res.url = item.Url;
                Res.Size = 0;
                Res.NameIndex = item.Index;
                Res.Times = NetMsgReponse.CurrentServerTime;

                Add2Mapper(Res);
                MapperSave();
                LOGHelper.Log("LoadFromLocal call ", item.Url);
                // The file is read back through the local path, and the waiter list is passed
                // along so every caller of this URL is answered from one load.
                LoadFromLocal(item.Url, item.WhoLoad, item.UserData, item.mSameUrlList);
            }
            else
            {
                LOGHelper.Log("Load From net error ",www.error);
                // The first caller and every caller queued on the same URL are told of the error.
                item.WhoLoad.OnLoadFinish(item.Url, www.error, null, item.UserData);
                for (int i = 0; i < item.mSameUrlList.Count; i++)
                {
                    WaitItem waitItem = item.mSameUrlList[i];
                    waitItem.WhoLoad.OnLoadFinish(waitItem.Url, www.error, null, waitItem.UserData);
                }
            }
        }
    }

    /// <summary>
    /// IIPS form of the download: the downloader writes straight to the slot file and reports
    /// through m_downloadCallback, which forwards to OnDownloadSuccess or OnDownloadError below.
    /// </summary>
    void LoadFromNet(string url, NetResOnFinish WhoLoad, object UserData)
    {
        uint TmpTaskID = 0;
        int Index = GetFreeIndex();

        string DownPath = GetCacheLocalPathByIndex(Index);
        FileInfo t = new FileInfo(DownPath);

        if (t.Exists)
        {
            File.Delete(DownPath);
        }

        bool bResult = false;

        IIPSMobileDataMgrInterface tmpDataMrg = getDataMgrInterface();
        if (tmpDataMrg == null)
            return;

        m_downloaderInterface = getDownloaderInterface(tmpDataMrg);

        if (m_downloaderInterface == null)
            return;

        // The callback is created and passed to the downloader's Init only once, and later
        // downloads share it.
        if (m_downloadCallback == null)
        {
            m_downloadCallback = new IIPSLoadCallback();
            m_downloaderInterface.Init(m_downloadCallback);
            m_downloadCallback.m_dataMgrInterface = tmpDataMrg;
        }
        
        string fullCachePath = AppMgr.Instance.ExtAssetBunldePath + "Cache/" + Index.ToString();
        bResult = m_downloaderInterface.DownloadLocalData(url, fullCachePath, 0, ref TmpTaskID, false);
      	// The task ID joins the callback's pending set before bResult is checked, which is what
      	// makes Update start polling.
      	m_downloadCallback.addTask(TmpTaskID);

        // On failure the caller is told at once, and no DownItem is registered.
        if (bResult == false)
        {
            LOGHelper.Log("LoadFromNet bResult == false");
            WhoLoad.OnLoadFinish(url, "IIPS DownLoad ret false", null, UserData);
            return;
        }
        DownItem pk = new DownItem();

        pk.TaskID = TmpTaskID;
        pk.Index = Index;
        pk.Url = url;
        pk.WhoLoad = WhoLoad;
        pk.UserData = UserData;

        Add2DownWaitQueue(pk);
    }

	int StringIsUrl(ref string str)
	{
		if (str.Length <= 6)
		{
			return -1;
		}
		
		string str_head = str.Substring(0,5);
		int is_url = string.Compare(str_head,"http:",true);

		if (is_url!=0)
		{
			string str_head2 = str.Substring(0,6);
			return string.Compare(str_head2,"https:",true);
		}
		return is_url;
	}

    void MayLoadFromNet(string url, NetResOnFinish WhoLoad, object UserData)
    {
        // When a download of the same URL is already running, this caller is added to its waiter
        // list and no new request starts; the scan stops at the first match.
        foreach (uint TaskID in DownWaitter.Keys)
        {
            DownItem item = DownWaitter[TaskID];
            if (url == item.Url)
            {
                WaitItem info = new WaitItem();
                info.Url = url;
                info.UserData = UserData;
                info.WhoLoad = WhoLoad;

                item.mSameUrlList.Add(info);
                return;
            }
        }
        
        StartCoroutine(LoadFromNetV2(url, WhoLoad, UserData));
    }

    public void Load(string url, NetResOnFinish WhoLoad, object UserData)
    {
        // The memory cache is checked before the empty-URL case, so a texture that the default
        // load stored under the empty URL is reused.
        if (url != null && bEnableMemoryCache
            && MemoryMapper.ContainsKey(url))
        {
            LoadFromMemory(url, WhoLoad, UserData);
            return;
        }

        if (url == null || url == string.Empty || url == string.Empty)
        {
            url = string.Empty; //显示默认
            LoadDefaultLocal(url, WhoLoad, UserData);
            return;
        }

		// Strings that are not http or https URLs are read by name as bundled npc_head images;
		// only real URLs reach the disk cache and the network.
		if (StringIsUrl(ref url) != 0)
        {
		    LoadNpcHeadLocal(url, WhoLoad, UserData);
		}
		else
		{
			if (Mapper.ContainsKey(url))
			{
				LOGHelper.Log("Load From Local");
				LoadFromLocal(url, WhoLoad, UserData, null);
			}
			else
			{
				LOGHelper.Log("MayLoadFromNet:" + url);
				MayLoadFromNet(url, WhoLoad, UserData);
			}
		}
		
    }
    public class WaitItem
    {
        public string Url;
        public NetResOnFinish WhoLoad;
        public object UserData;
    }

    void RemoveTempIndex(int Idx)
    {
        TempUsedIndex.Remove(Idx);
    }

    /// <summary>
    /// Reached through IIPSLoadCallback. The task is cancelled in the downloader, unregistered and
    /// its slot freed. The first caller and every waiter then receive "IPS Down Error" with the
    /// code, and nothing is added to Mapper.
    /// </summary>
    public void OnDownloadError(uint taskId,uint errorCode)
    {
        m_downloaderInterface.CancelDownload(taskId);

        DownItem item = DownWaitter[taskId];
        DownWaitter.Remove(taskId);
        RemoveTempIndex(item.Index);
        
        string text = "IPS Down Error " + errorCode.ToString();
        item.WhoLoad.OnLoadFinish(item.Url, text, null, item.UserData);
        
        for (int i = 0; i < item.mSameUrlList.Count; i++)
        {
            WaitItem waitItem = item.mSameUrlList[i];
            waitItem.WhoLoad.OnLoadFinish(waitItem.Url, text, null, waitItem.UserData);
        }



        // Mirrors the callback's status text in the static DownloadGlobalVariables.
        DownloadGlobalVariables.errorCode = errorCode;
        string text2 = string.Format("download error.taskId: {0} error code: {1}",
                                              taskId,
                                              errorCode);
        DownloadGlobalVariables.text = text2;

    }

    /// <summary>
    /// Does the same bookkeeping as OnDownloadError, but then records the slot in Mapper and the
    /// index file and loads the file locally for the first caller and every waiter.
    /// </summary>
    public void OnDownloadSuccess(uint taskId)
    {
        m_downloaderInterface.CancelDownload(taskId);
        DownItem item = DownWaitter[taskId];
        DownWaitter.Remove(taskId);
        RemoveTempIndex(item.Index);

        ResItem Res = new ResItem();
        Res.url = item.Url;
        Res.Size = 0;
        Res.NameIndex = item.Index;
        Res.Times = NetMsgReponse.CurrentServerTime;

        Add2Mapper(Res);
        MapperSave();

        //其他地方加载器如果正在加载该文件
        
        LoadFromLocal(item.Url, item.WhoLoad, item.UserData, item.mSameUrlList);

        DownloadGlobalVariables.isDownloadSuccess = true;
        string text = string.Format("download success.taskId: {0}",
                                    taskId);
        DownloadGlobalVariables.text = text;
        
    }


    public void OnDownloadProgress(uint taskId, float progress)
    {
       
    }
}
