/*
 * Declares the resource manager contract: error codes, the load-finished callback and the manager
 * interface. The active manager is held in the static Res property. AsycLoadRequest turns the
 * callback into an object that can be polled.
 */
using UnityEngine;

public class ResProxy
{
    public enum ErrorCode
    {
        NoError = 0,
        ResNotAtMap = 1,
        ResourceNotExists = 2,
        AssetBundleNotExists = 3,
        NotFindMapFile = 4,
        AssetLodClip  =5,
    }

    public interface OnFinshInterface
    {
        void OnLoadFinish(ErrorCode ECode, string Name, Object Obj);
    }

    public interface ResMgrInterface
    {

        void Init();
        void Load(string Name, OnFinshInterface WhoLoad);
        void Load(string KeyName, OnFinshInterface WhoLoad, bool bCacheAb, string strRefName);
        void Load<T>(string Name, OnFinshInterface WhoLoad) where T : UnityEngine.Object;
        void Load<T>(string KeyName, OnFinshInterface WhoLoad, bool bCacheAb, string strRefAbName) where T : UnityEngine.Object;
        T LoadImediately<T>(string KeyName)  where T : UnityEngine.Object;
        AsycLoadRequest LoadByRequest(string strKeyName);
        AsycLoadRequest LoadByRequest(string strKeyName, bool bCacheAb, string strRefName);
        void LoadFromAssetBundle(string AssetBundleName, string ResName, string FilePath, OnFinshInterface WhoLoad);
        void CacheAssetBundle(string AssetBundleName, OnFinshInterface WhoLoad, string strRefAbName);
        AssetBundle LoadAssetBundleFromCache(string AssetBunldeName);
        void SetLOD(int lod);
        int GetLOD();

        void SetTestResName(string resName);

        void UnloadUnusedAssets();

        /// <summary>
        /// 释放被引用的Ab，同时大Ab将其他引用它的Ab也释放掉
        /// </summary>
        /// <param name="strRefName">被引用的Ab的名称</param>
        void ReleaseCachedAb(string strRefName);
    }

    /// <summary>
    /// Null until something assigns it through Res.
    /// </summary>
    static private ResMgrInterface instance;
    static public ResMgrInterface Res
    {
        get { return instance; }
        set { instance = value; }
    }

    /// <summary>
    /// Poll bFinished; once it is true, obj holds whatever the manager passed. The error code is
    /// not kept, so a finished request does not show whether loading failed.
    /// </summary>
    public class AsycLoadRequest : OnFinshInterface
    {
        public string strPath;
        public bool bFinished = false;
        public Object obj = null;

        public void OnLoadFinish(ErrorCode ECode, string Name, Object Obj)
        {
            bFinished = true;
            obj = Obj;
        }
    }
}
