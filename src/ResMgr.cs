/*
 * Loads assets for callers by resolving each key through a name map to either a Resources path or
 * an asset inside an asset bundle. Requests wait in CallWaitReqList until the map has loaded. From
 * there they go either into AssetBundleWaitQueue, where up to MaxAssetBundleAtExeQueue bundles
 * load from file at once, or straight into ResWaitQueue. Update loads up to MaxResAtExeQueue
 * assets per frame from ResWaitQueue and invokes their callbacks. Loaded bundles are
 * reference-counted per pending asset and unloaded a few seconds after the count reaches zero,
 * unless assetBundleCache holds them. Init must run first so the map loads and OnLoadFinish can
 * mark it ready.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


public class ResMgr: MonoBehaviour,ResProxy.OnFinshInterface,ResProxy.ResMgrInterface
{
    public enum ResLoadType
    {
        FromDiskAB,
        FromCachedAB,
        FromResource,
        NotDetermined,
    }


    /// <summary>
    /// Tracks one loaded bundle and how many queued asset loads still need it.
    /// </summary>
    class ABItemMgr
    {
        public string Name;
        public AssetBundle AssetBundleItem;
        public string UrlToLoad;
        public float ReleaseTime;
        int RefCount;
        public ABItemMgr(AssetBundle bd, int Count)
        {
            AssetBundleItem = bd;
            RefCount = Count;
        }
        public void AddRef()
        {
            ++ RefCount;
            ReleaseTime = 0;
        }
        public void AddRefCount(int nRef)
        {
            RefCount += nRef;
            ReleaseTime = 0;
        }
        public void DelRef()
        {
            -- RefCount;
            // Reaching zero starts the timer that CheckAndRelease measures; an AddRef before the
            // timer expires resets it.
            if (RefCount <= 0)
            {
                ReleaseTime = Time.realtimeSinceStartup;
            }
        }

        // the return informs whether to delete the Item
        public bool CheckAndRelease()
        {
            // Unloads once the count is zero and more than 3 seconds have passed since DelRef, for
            // example released at 10.0 and checked at 13.5; Unload(false) leaves assets already
            // taken from the bundle alive.
            if (RefCount <= 0 && ReleaseTime > 0)
            {
                if (Time.realtimeSinceStartup - ReleaseTime > 3)
                {
                    AssetBundleItem.Unload(false);
                    AssetBundleItem = null;
                    return true;
                }
            }

            return false;
        }

        public void PrintInfo()
        {
        }
    }

    /// <summary>
    /// Describes one request before it is queued; DoLoad fills in the bundle, path and load type,
    /// and BulidResLoader copies them into the loader that performs the load.
    /// </summary>
    class ItemRes
    {

        public string KeyName;
        public string ResPath = string.Empty;
        public ResProxy.OnFinshInterface FinishCallback;
        public ABItemMgr Bundle;
        public string ResName2;
        public string FilePath;
        public ResLoadType loadType;
        public string abName;
		public bool bCacheAb;
		public string strAbRefName;

		public ItemRes(string Name, ResProxy.OnFinshInterface OnCallback)
        {
            KeyName = Name;
            FinishCallback = OnCallback;
            loadType = ResLoadType.NotDetermined;
			bCacheAb = false;
        }

        public virtual ResLoader BulidResLoader()
        {
            ResLoader Res = new ResLoader();
            Res.Name = KeyName;
            Res.ResName2 = ResName2;
            Res.filePath = FilePath;
            Res.Bundle = Bundle;
            Res.ResPath = ResPath;
            Res.ListCallback.Add(FinishCallback);
            Res.loadType = loadType;
            Res.abName = abName;
			Res.bCacheAb = bCacheAb;
			Res.strAbRefName = strAbRefName;
            return Res;
        }
		public void EnableAbCache(string strRef)
		{
			bCacheAb = true;
			strAbRefName = strRef;
		}
    }

    /// <summary>
    /// Builds a ResLoaderType so that an asset from a bundle on disk is loaded by type T; the
    /// cached-bundle path still uses the untyped LoadFromCachedAB.
    /// </summary>
    class ItemResType<T> : ItemRes where T : UnityEngine.Object
    {

        public ItemResType(string Name, ResProxy.OnFinshInterface OnCallback):
            base(Name, OnCallback)
        {
        }

        public override ResLoader BulidResLoader()
        {
            ResLoaderType<T> Res = new ResLoaderType<T>();
            Res.Name = KeyName;
            Res.ResName2 = ResName2;
            Res.filePath = FilePath;
            Res.Bundle = Bundle;
            Res.ResPath = ResPath;
            Res.ListCallback.Add(FinishCallback);
            Res.loadType = loadType;
            Res.abName = abName;
			Res.bCacheAb = bCacheAb;
			Res.strAbRefName = strAbRefName;
            return Res;
        }
    }


    /// <summary>
    /// One pending asset load; requests for the same name and bundle share it through ListCallback,
    /// so the asset is loaded once for all of them.
    /// </summary>
    class ResLoader
    {
        public string Name;
        public string ResPath = string.Empty;
        public List<ResProxy.OnFinshInterface> ListCallback = new List<ResProxy.OnFinshInterface>() { };
        public ABItemMgr Bundle;
        public string ResName2;
        public string filePath;
        public UnityEngine.Object Obj;
        public string urlToLoad;
        public ResLoadType loadType;
        public string abName;
		public bool bCacheAb;
		public string strAbRefName;

		public virtual UnityEngine.Object LoadFromAB()
        {
			if(Bundle != null && Bundle.AssetBundleItem != null && filePath != null)
			{
				return Bundle.AssetBundleItem.LoadAsset(filePath);
			}
			LOGHelper.LogError(new object[]{"ResLoader.LoadFromAB() failed!! name:", Name, ",resname2:", ResName2});
			return null;
        }

        public virtual UnityEngine.Object LoadFromCachedAB(AssetBundle ab)
        {
			if(ab != null)
			{
				return ab.LoadAsset(filePath);
			}
			string err = StringMaker.StrCat("ResLoader.LoadFromCachedAB() failed!! name:", Name, ",resname2:", ResName2);
			LOGHelper.LogError(err);
			return null;
        }

        public string DumpDebugInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Name: {0}; ", Name);
            sb.AppendFormat("ResName2: {0}; ", ResName2);
            sb.AppendFormat("ResPath: {0}; ", ResPath);
            // A null Bundle is reported as a Resources load.
            sb.AppendFormat("IsResource: {0}; ", Bundle != null ? "false" : "true");
            sb.AppendFormat("UrlToLoad: {0}; ", urlToLoad);
            sb.AppendFormat("FilePath:{0}", filePath);

            return sb.ToString();
        }

        public void Clear()
        {
            // Runs after the load in UpdateProcessRes, so the finished loader no longer points at
            // the bundle.
            Bundle = null;
        }
    }

    class ResLoaderType<T>: ResLoader where T : UnityEngine.Object
    {
        public override UnityEngine.Object LoadFromAB()
        {
            UnityEngine.Object obj = Bundle.AssetBundleItem.LoadAsset(filePath, typeof(T));
            return obj;
        }
    }

    /// <summary>
    /// Loads one bundle file asynchronously and collects every request that waits on that bundle.
    /// </summary>
    class ABLoader
    {
        public string Name;
        public AssetBundle Bundle;
        public AssetBundleCreateRequest www;
        public List<ItemRes> ResList = new List<ItemRes>() { };
		public string strUrlToLoad;

        public void Clear()
        {
            www = null;
            Bundle = null;
        }

        public void StartLoad()
        {
            string FilePath = string.Empty;
            string Url2 = string.Empty;
            string FileName = Name;
            // Lookup order is the external folder with the exact name, then the external folder
            // with a lowercase name, and otherwise the internal bundle URL.
            FilePath = GetOutsidePath() + Name + AppMgr.AssetBundleExtension;

			if(File.Exists(FilePath))
			{
				Url2 = AppMgr.Instance.ExtAssetBunldePathURL;
			}
			else
			{
				FilePath = GetOutsidePath() + Name.ToLower() + AppMgr.AssetBundleExtension;
				if(File.Exists(FilePath))
				{
					Url2 = AppMgr.Instance.ExtAssetBunldePathURL;
					// Only the file name is changed to lower case; the loaded ABItemMgr keeps
					// the requested name.
					FileName = Name.ToLower();
				}
				else
				{
					Url2 = AppMgr.Instance.InnerAssetBunldePathURL;
				}
			}

            Url2 = Url2 + FileName + ".bytes";
            LOGHelper.LogWarning("AssetBundle Start FileUrl :" + Url2);

            // LoadFromFileAsync takes a file path, so the URL scheme is stripped; inside an
            // Android package the jar prefix is removed and the separator after the archive is
            // rewritten to !assets/.
            if (Application.platform == RuntimePlatform.Android)
            {
                if (Url2.Contains("jar:file://"))
                {
                    Url2 = Url2.Replace("jar:file://", string.Empty);
                    Url2 = Url2.Replace("!/assets/", "!assets/");
                }
                else  // 外部存储卡
                    Url2 = Url2.Replace("file://", string.Empty);
            }
            else
                Url2 = Url2.Replace("file://", string.Empty);

            LOGHelper.LogWarning("AssetBundle Start FileUrl 000 :" + Url2);

            www = AssetBundle.LoadFromFileAsync(Url2);
			strUrlToLoad = Url2;
        }

        string GetOutsidePath()
        {
            return AppMgr.Instance.ExtAssetBunldePath;
        }

        string GetInsidePath()
        {
            return AppMgr.Instance.InnerAssetBunldePath;
        }

        public bool CheckDependencesLoaded()
        {
            AssetBundleManifest manifest = 
            www.assetBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
            if (manifest != null)
            {
                string deps = string.Empty;
                string[] ds = manifest.GetDirectDependencies(Name);
                for(int i = 0; i < ds.Length; ++ i)
                {
                    deps += ", " + ds[i];
                }
                Debug.LogError(Name + ", deps: " + deps);
            }
            return true;
        }
    }

    string _TestResName = string.Empty;
    public void SetTestResName(string resName)
    {
        _TestResName = resName;
    }

    string MapAssetBundleName = "MapDict";
    string MapResName = "ResMapDict";
    string MapResFilePath = "Assets/AssetsRaw/ResMapDict.bytes";
    Dictionary<string, string> MapRes2AssetBundle = new Dictionary<string, string>() { };
    ResNameMapper.MapperLoaderInterface Mapper = ResNameMapper.GetLoadIns();
    bool LoadMapFinished = false;
    bool LoadMapSucess = true;
    public static int MaxAssetBundleAtExeQueue = 2;
    ResNameMapper.ResLod Lod = ResNameMapper.ResLod.High;

    AssetBundleCache assetBundleCache = new AssetBundleCache();

    List<ItemRes> CallWaitReqList = new List<ItemRes>() { };
    Queue<ABLoader> AssetBundleWaitQueue = new Queue<ABLoader>() { };
    Queue<ResLoader> ResWaitQueue = new Queue<ResLoader>() { };
    public static int MaxResAtExeQueue = 5;
    List<ABLoader> AssetBundleExecuteQueue = new List<ABLoader>() { };
    List<ABItemMgr> AssetBundleLoadedList = new List<ABItemMgr>() { };

    /// <summary>
    /// Merges a request into a queued loader with the same name and bundle, adding its callback at
    /// most once. Returns 1 only when a new loader was queued, and callers use this to count bundle
    /// references.
    /// </summary>
    int Add2ResWaitQueue(ItemRes Node)
    {
        foreach (ResLoader TmpNode in ResWaitQueue)
        {
            if (TmpNode.Name == Node.KeyName && TmpNode.Bundle == Node.Bundle)
            {
                int TmpCount = TmpNode.ListCallback.Count;
                for (int jj = 0; jj < TmpCount; ++jj)
                {
                    if (TmpNode.ListCallback[jj] == Node.FinishCallback)
                    {
                        return 0;
                    }
                }
                TmpNode.ListCallback.Add(Node.FinishCallback);
                return 0;
            }
        }

        ResLoader ResNode = Node.BulidResLoader();
        ResWaitQueue.Enqueue(ResNode);
        return 1;
    }

    /// <summary>
    /// A request for a bundle that is already waiting or loading joins that loader, so each bundle
    /// file is opened once.
    /// </summary>
    void Add2AssetBundleWaitQueue(string AssetBundleName, ItemRes Node)
    {
        foreach (ABLoader TmpAB in AssetBundleWaitQueue)
        {
            if (TmpAB.Name == AssetBundleName)
            {
                TmpAB.ResList.Add(Node);
                return;
            }
        }

        foreach (ABLoader TmpAB in AssetBundleExecuteQueue)
        {
            if (TmpAB.Name == AssetBundleName)
            {
                TmpAB.ResList.Add(Node);
                return;
            }
        }

        ABLoader NewAB = new ABLoader();
        NewAB.Name = AssetBundleName;
        NewAB.ResList.Add(Node);
        AssetBundleWaitQueue.Enqueue(NewAB);
    }
    public void ReleaseCachedAb(string strRefName)
    {
		assetBundleCache.ReleaseABByRefName(strRefName);
    }
    void DoLoad(ItemRes Node)
    {
        string tmpKeyName = Node.KeyName;
        // A non-empty test name replaces every key, so all requests resolve to that one resource.
        if (_TestResName.Length > 0)
        {
            tmpKeyName = _TestResName;
        }
        ResNameMapper.ResType RType = Mapper.GetResType(tmpKeyName, Lod);
        // Flag 1 means the map places the resource in an asset bundle; any other value loads it
        // from Resources by path.
        if (RType.Flag == 1)
        {
            LOGHelper.Log("ResMgr: DoLoad From AB: " + RType.AssetBunldeName + ", resName: " + RType.ResName);
            Node.abName = RType.AssetBunldeName;
            Node.ResName2 = RType.ResName;
            Node.FilePath = RType.FilePath;
            for (int ii = 0; ii < AssetBundleLoadedList.Count; ++ii)
            {
                ABItemMgr BundleItem = AssetBundleLoadedList[ii];
                if (BundleItem.Name == RType.AssetBunldeName)
                {
                    Node.Bundle = BundleItem;
                    Node.loadType = ResLoadType.FromDiskAB;
                    // The bundle gains a reference only when a new loader was queued; a merged
                    // request shares the existing loader's reference.
                    if (Add2ResWaitQueue(Node) > 0)
                        BundleItem.AddRef();
                    return;
                }
            }
            // A cached bundle is read synchronously here, so its callback fires during this Update
            // without passing through the queues.
            if (assetBundleCache.Exist(RType.AssetBunldeName))
            {
                Node.loadType = ResLoadType.FromCachedAB;
                ResLoader ResNode = Node.BulidResLoader();
                LoadResSync(ResNode);
            }
            else
            {
                Node.loadType = ResLoadType.FromDiskAB;
                Add2AssetBundleWaitQueue(RType.AssetBunldeName, Node);
            }
        }
        else
        {
            LOGHelper.LogWarning("ResMgr: DoLoad ResLoad: , Path: " + RType.ResPath);
            Node.ResPath = RType.ResPath;
            Node.loadType = ResLoadType.FromResource;
            Add2ResWaitQueue(Node);
        }
    }
    void UpdateProcessError()
    {
        if (!LoadMapFinished)
        {
            return;
        }

        // Count is captured first, so requests added by callbacks during the loop stay in the list
        // for the next frame instead of being removed.
        int Count = CallWaitReqList.Count;
        for (int ii = 0; ii < Count; ++ii)
        {
            ItemRes Node = CallWaitReqList[ii];
            // If the map failed to load, every held request fails with NotFindMapFile.
            if (!LoadMapSucess)
            {
                LOGHelper.Log(new object[]{"ResMgr: 加载文件失败2 ( ResProxy.ErrorCode.NotFindMapFile ): ", Node.KeyName});
                Node.FinishCallback.OnLoadFinish(ResProxy.ErrorCode.NotFindMapFile, Node.KeyName, null);
            }
            else
            {
                DoLoad(Node);
            }
        }
        CallWaitReqList.RemoveRange(0, Count);
    }

    private string PreProcessResName(string KeyName)
    {
		return KeyName;
    }

	public ResProxy.AsycLoadRequest LoadByRequest(string strKeyName, bool bCacheAb, string strRefName)
	{
		ResProxy.AsycLoadRequest asycRequest = new ResProxy.AsycLoadRequest();
		asycRequest.strPath = strKeyName;
		// The returned request object is also the callback that receives the result.
		Load(strKeyName, asycRequest, bCacheAb, strRefName);
		return asycRequest;
	}

	public ResProxy.AsycLoadRequest LoadByRequest(string strKeyName)
	{
		return LoadByRequest(strKeyName, false, string.Empty);
	}

    public void Load(string KeyName, ResProxy.OnFinshInterface WhoLoad)
    {
        Load(KeyName, WhoLoad, false, string.Empty);
    }

    public void Load(string KeyName, ResProxy.OnFinshInterface WhoLoad, bool bCacheAb, string strRefName)
    {
        LOGHelper.Log(new object[]{"ResMgr.Load ", KeyName});
        string ResName2 = PreProcessResName(KeyName);
        ItemRes ResNode = new ItemRes(ResName2, WhoLoad);
		if (bCacheAb)
		{
			ResNode.EnableAbCache(strRefName);
		}
        CallWaitReqList.Add(ResNode);
    }

    /// <summary>
    /// Loads synchronously, using a bundle only if assetBundleCache holds it and the asset is found
    /// in it. Otherwise it falls back to Resources.Load with the same key; bundles in
    /// AssetBundleLoadedList are not consulted.
    /// </summary>
    public T LoadImediately<T>(string keyName) where T : UnityEngine.Object
    {
        if (_TestResName.Length > 0)
        {
            keyName = _TestResName;
        }
        ResNameMapper.ResType RType = Mapper.GetResType(keyName, Lod);
        if (RType.Flag == 1)
        {
            AssetBundle assetBundle = assetBundleCache.GetAssetBundle(RType.AssetBunldeName);
            if (assetBundle != null)
            {
                T res = assetBundle.LoadAsset(RType.FilePath) as T;
                if (res != null)
                {
                    return res;
                }
            }
        }

        return Resources.Load(keyName) as T;
    }

    public AssetBundle LoadAssetBundleFromCache(string AssetBunldeName)
    {
        AssetBundle bundle = assetBundleCache.GetAssetBundle(AssetBunldeName);
        if (bundle == null)
        {
            return null;
        }
        return bundle;
    }

    public void Load<T>(string KeyName, ResProxy.OnFinshInterface WhoLoad) where T : UnityEngine.Object
    {
        Load<T>(KeyName, WhoLoad, false, string.Empty);
    }

	public void Load<T>(string KeyName, ResProxy.OnFinshInterface WhoLoad, bool bCacheAb, string strRefAbName) where T : UnityEngine.Object
    {
        string ResName2 = PreProcessResName(KeyName);
        ItemResType<T> ResNode = new ItemResType<T>(ResName2, WhoLoad);
		if (bCacheAb)
		{
			ResNode.EnableAbCache(strRefAbName);
		}
        CallWaitReqList.Add(ResNode);
    }

    /// <summary>
    /// Skips the map and the held list and queues a Resources load for the next Update.
    /// </summary>
    public void LoadFromResource(string Name, ResProxy.OnFinshInterface WhoLoad)
    {
        ItemRes ResNode = new ItemRes(Name, WhoLoad);
        ResNode.ResPath = Name;
        ResNode.loadType = ResLoadType.FromResource;
        Add2ResWaitQueue(ResNode);
    }

    /// <summary>
    /// Skips the map and the held list; Init uses this for the map bundle, which must load before
    /// any mapped request can proceed. The load type stays NotDetermined, which LoadResSync treats
    /// as a bundle load.
    /// </summary>
    public void LoadFromAssetBundle(string AssetBundleName, string ResName, string filePath, ResProxy.OnFinshInterface WhoLoad)
    {
        ItemRes ResNode = new ItemRes(ResName, WhoLoad);
        ResNode.ResName2 = ResName;
        ResNode.FilePath = filePath;
        Add2AssetBundleWaitQueue(AssetBundleName, ResNode);
    }

	/// <summary>
	/// Queues a bundle under an empty key; LoadResSync then returns the bundle itself as the result
	/// and adds it to assetBundleCache under the reference name.
	/// </summary>
	public void CacheAssetBundle(string AssetBundleName, ResProxy.OnFinshInterface WhoLoad, string strRefAbName)
	{
		ItemRes ResNode = new ItemRes(string.Empty, WhoLoad);
		ResNode.ResName2 = string.Empty;
		ResNode.abName = AssetBundleName;
		ResNode.bCacheAb = true;
		ResNode.strAbRefName = strRefAbName;
		ResNode.loadType = ResLoadType.FromDiskAB;
		Add2AssetBundleWaitQueue(AssetBundleName, ResNode);
	}
	
	public void SetLOD(int lod)
	{
        LOGHelper.Log(new object[]{"SetLOD:",lod});
		// Values other than 0, 1 and 2 leave the level unchanged.
		switch(lod)
		{
		case 0:
			Lod = ResNameMapper.ResLod.High;
			V.SetEffectClipLod(0);
			break;
		case 1:
			Lod = ResNameMapper.ResLod.Low;
			V.SetEffectClipLod(1);
			break;
		case 2:
			Lod = ResNameMapper.ResLod.Extreme;
			V.SetEffectClipLod(2);
			break;
		}

	}

	public int GetLOD()
	{
		return (int)Lod;
	}

	/// <summary>
	/// On success the new ABItemMgr starts at zero and gets one reference per newly queued loader.
	/// On failure every waiting request receives AssetBundleNotExists.
	/// </summary>
	void FinishAssetBundle(ABLoader Ab)
    {
        if (Ab.www != null && Ab.www.assetBundle != null)
        {
            int ResCount = Ab.ResList.Count;
            ABItemMgr Item = new ABItemMgr(Ab.www.assetBundle, 0);
            Item.Name = Ab.Name;
            AssetBundleLoadedList.Add(Item);
			Item.UrlToLoad = Ab.strUrlToLoad;
            int RefCount = 0;
            for (int ii = 0; ii < ResCount; ++ii)
            {
                ItemRes Res = Ab.ResList[ii];
                Res.Bundle = Item;
                if(Add2ResWaitQueue(Res) > 0)
                    RefCount ++;
            }
            Item.AddRefCount(RefCount);
        }
        else
        {
            LOGHelper.LogError("AssetBundle www Load File: Name is " + Ab.Name + ", Error : " + Ab.www);
            int ResCount = Ab.ResList.Count;
            for (int ii = 0; ii < ResCount; ++ii)
            {
                ItemRes Res = Ab.ResList[ii];
                LOGHelper.Log(new object[]{"ResMgr: 加载失败1(ResProxy.ErrorCode.AssetBundleNotExists) ", Res.KeyName});
                Res.FinishCallback.OnLoadFinish(ResProxy.ErrorCode.AssetBundleNotExists, Res.KeyName, null);
            }
        }
    }

    void UpdateProcessAssetBundle()
    {
        //检查当前执行队列是否需要删除
        {
            int ii = 0;
            while (ii < AssetBundleExecuteQueue.Count)
            {
                ABLoader Loader = AssetBundleExecuteQueue[ii];
				// A loader whose request is null is treated as finished and takes the failure path
				// in FinishAssetBundle.
				if (Loader.www == null || Loader.www.isDone)
                {
                    AssetBundleExecuteQueue.Remove(Loader);
                    FinishAssetBundle(Loader);
                    Loader.Clear();
                }
                else
                {
                    ++ii;
                }
            }
        }

        //检查等待队列是否需要移到执行队列
        {
            // Starts waiting bundles until MaxAssetBundleAtExeQueue are in flight; for example,
            // with 1 running and 3 waiting, one more starts this frame.
            while (AssetBundleExecuteQueue.Count < MaxAssetBundleAtExeQueue)
            {
                if (AssetBundleWaitQueue.Count == 0)
                    break;
                ABLoader Node = AssetBundleWaitQueue.Dequeue();
                Node.StartLoad();
                AssetBundleExecuteQueue.Add(Node);
            }
        }
    }

	void FinishResLoad(ResLoader Res, ResProxy.ErrorCode Code = ResProxy.ErrorCode.NoError)
	{
		for (int ii = 0; ii < Res.ListCallback.Count; ++ii)
		{
			ResProxy.OnFinshInterface Callback = Res.ListCallback[ii];
			// A null object turns NoError into ResourceNotExists, and the changed code carries
			// over to the remaining callbacks.
			if (Res.Obj == null)
			{
				if(Code == ResProxy.ErrorCode.NoError)
				{
					Code = ResProxy.ErrorCode.ResourceNotExists;
				}
                UnityEngine.Debug.Log("ResMgr: 加载失败3(ResProxy.ErrorCode.ResourceNotExists) \n" + Res.Name + "\n" + Res.ResPath);
				if (Res.Name != string.Empty)
				{
					LOGHelper.Log(new object[]{"ResLoad Error !!!! 确认是否存在该资源,如果是表格也请确认是否MB ", Res.Name, " Detail: ", Res.DumpDebugInfo()});
				}
			}

			if (Callback != null)
			{
				Callback.OnLoadFinish(Code, Res.Name, Res.Obj);
			}
		}
	}

    void UpdateProcessRes()
    {
        int ExCount = 0;
        ResLoader Res = null;
        // At most MaxResAtExeQueue assets load per frame; the rest wait for the next Update.
        while (ExCount < MaxResAtExeQueue)
        {
            if (ResWaitQueue.Count == 0)
                break;
            Res = ResWaitQueue.Dequeue();

            LoadResSync(Res);

            Res.Clear();
            ++ExCount;
        }
    }

    void LoadResSync(ResLoader Res)
    {
        if(Res.loadType == ResLoadType.FromResource)
        {
            Res.Obj = Resources.Load(Res.ResPath);
        }
        else if(Res.loadType == ResLoadType.FromCachedAB)
        {
            AssetBundle assetBundle = assetBundleCache.GetAssetBundle(Res.abName);
            if (assetBundle == null)
            {
                Res.Obj = null;
            }
            else
            {
                Res.Obj = Res.LoadFromCachedAB(assetBundle);
                // When caching was requested, the bundle is registered again under this request's
                // reference name.
                if (Res.bCacheAb)
                {
                    assetBundleCache.AddABCache(assetBundle, Res.abName, Res.strAbRefName);
                }
            }
        }
        else
        {
            // A request with no name only caches the bundle (CacheAssetBundle), so the bundle is its result.
            Res.Obj = Res.Name == string.Empty ? Res.Bundle.AssetBundleItem : Res.LoadFromAB();
            Res.urlToLoad = Res.Bundle.UrlToLoad;
            if (Res.bCacheAb)
            {
                assetBundleCache.AddABCache(Res.Bundle.AssetBundleItem, Res.abName, Res.strAbRefName);
            }
            //deal with ref
            {
                // The asset has been taken, so this loader's reference on the bundle is released,
                // which may start the bundle's release timer.
                Res.Bundle.DelRef();
                Res.Bundle = null;
            }
        }

        FinishResLoad(Res, ResProxy.ErrorCode.NoError);
    }

    public static bool IsValid
    {
        get
        {
            return m_instance != null;
        }
    }

    public static ResMgr Instance
    {
        get
        {
            return m_instance;
        }
    }

    static ResMgr m_instance;

    public void Awake()
    {
        m_instance = this;
        // The processor count is clamped to the range 1 to 8; for example, 12 becomes 8.
        ValidProcessorCount = SystemInfo.processorCount;
        ValidProcessorCount = (ValidProcessorCount >= 1)? ValidProcessorCount : 1;
        ValidProcessorCount = (ValidProcessorCount <= 8)? ValidProcessorCount : 8;
        // Registers this instance as the provider behind ResProxy.
        ResProxy.Res = this;
        AwakeInit();
    }

    // Use this for initialization
    void Start()
    {
    }

    void OnDestroy()
    {
    }

    // Update is called once per frame
    void Update () {
        // The order matters: held requests are dispatched first, finished bundles then feed
        // ResWaitQueue, and only after that are queued assets loaded.
        UpdateProcessError();
        UpdateProcessAssetBundle();
        UpdateProcessRes();

        // Bundles held by assetBundleCache are dropped from this list without being unloaded,
        // which leaves their lifetime to the cache; the others are unloaded once CheckAndRelease
        // reports that their timer has expired.
        for (int ii = 0; ii < AssetBundleLoadedList.Count; )
        {
            if (!assetBundleCache.Exist(AssetBundleLoadedList[ii].Name))
            {
                if (AssetBundleLoadedList[ii].CheckAndRelease())
                {
                    AssetBundleLoadedList.RemoveAt(ii);
                    continue;
                }
            }
            else
            {
                AssetBundleLoadedList.RemoveAt(ii);
                continue;
            }
            ++ii;
        }
    }

    public void UnloadUnusedAssets()
    {
        Resources.UnloadUnusedAssets();
    }
    
    void AwakeInit()
    {
        CallWaitReqList.Clear();
        AssetBundleWaitQueue.Clear();
        ResWaitQueue.Clear();
        AssetBundleExecuteQueue.Clear();

        LoadMapSucess = true;
        // Starting with the map marked unfinished holds every Load in CallWaitReqList until
        // OnLoadFinish reports on the map.
        LoadMapFinished = false;
    }

    public void Init()
    {
        LoadFromAssetBundle(MapAssetBundleName, MapResName, MapResFilePath, this);
    }
    
    void SetupResMapFinish(bool Success)
    {
        LoadMapFinished = true;
        LoadMapSucess = Success;
    }

    void SetupResMap(UnityEngine.Object Obj)
    {
        // An object that is not a TextAsset becomes null before Mapper.Load; a Flag of 0 marks the
        // map usable, and any other value marks it failed.
        TextAsset Text = Obj as TextAsset;
        int Flag = Mapper.Load(Text);
        if (Flag == 0)
        {
            SetupResMapFinish(true);
        }
        else
        {
            SetupResMapFinish(false);
        }
    }

    public void OnLoadFinish(ResProxy.ErrorCode ECode, string Name, UnityEngine.Object Obj)
    {
        // Only the map resource's own completion is handled here; other names are ignored.
        if (Name == MapResName)
        {
            if (ECode != ResProxy.ErrorCode.NoError)
            {
                SetupResMapFinish(false);
            }
            else
            {
                SetupResMap(Obj);
            }
        }
    }

	private int ValidProcessorCount;
}
