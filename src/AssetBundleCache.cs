/*
 * Keeps loaded asset bundles by name and tracks which referrer names use each one, unloading a
 * bundle once the last referrer using it is released. AddABCache records a bundle and a
 * bundle–referrer pair, and ReleaseABByRefName drops every pair for a referrer and unloads any
 * bundle left with no pair. Exist and GetAssetBundle only read the name-keyed cache.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssetBundleCache
{
    /// <summary>
    /// Holds at most one bundle per name; a later AddABCache with an already cached name keeps the
    /// first bundle and only records the referrer.
    /// </summary>
    private Dictionary<string , AssetBundle> abCache = new Dictionary<string , AssetBundle>();
    private struct ABRefNameMap
    {
        public string strABName;
        public string strRefName;
    };

    /// <summary>
    /// One entry per distinct bundle–referrer pair; a bundle stays loaded while at least one entry
    /// names it.
    /// </summary>
    List<ABRefNameMap> abRefNameList = new List<ABRefNameMap>();

    public AssetBundleCache()
    {

    }

    public void AddABCache(AssetBundle ab, string strAbName,string strRefName)
    {
        if(!abCache.ContainsKey(strAbName))
        {
            abCache.Add(strAbName,ab);
        }
        bool bExist = false;
        for(int i=0;i<abRefNameList.Count;i++)
        {
            if(abRefNameList[i].strABName == strAbName)
            {
                if (abRefNameList[i].strRefName == strRefName)//同一个Ref不加入
                {
                    bExist = true;
                }
                
            }
        }
        if(!bExist)
        {
            ABRefNameMap temp = new ABRefNameMap();
            temp.strABName = strAbName;
            temp.strRefName = strRefName;
            abRefNameList.Add(temp);
        }
    }
    // 当Ref释放时
    public void ReleaseABByRefName(string strRefName)
    {
        List<string> abNeedRelease = new List<string>();
        for(int i=0;i < abRefNameList.Count;)
        {
            ABRefNameMap temp  = abRefNameList[i];
            if(temp.strRefName == strRefName)      //Ref释放了
            {
                abNeedRelease.Add(abRefNameList[i].strABName);
                abRefNameList.RemoveAt( i );
            }
            else
            {
                i++;
            }
        }

        // Example: refs R1 and R2 both use bundle "a", and R1 also uses "b"; releasing R1 unloads
        // only "b", because an R2 entry for "a" remains.
        for(int i = 0;i<abNeedRelease.Count;i++)
        {
            bool bExist = false;
            for(int j=0;j<abRefNameList.Count;j++)
            {
                if(abNeedRelease[i]==abRefNameList[j].strABName)
                {
                    bExist = true;
                    break;
                }
            }
            
            if(!bExist)     //Ab当前没有任何Ref用它,这个AB没人用了,然后就释放
            {
                ReleaseAB( abNeedRelease[i] );
            }
        }
    }

    private void ReleaseAB(string strABName)
    {
        if(abCache.ContainsKey(strABName))
        {
            // Unload(false) frees the bundle but leaves assets already loaded from it alive.
            abCache[strABName].Unload( false );
            abCache.Remove( strABName );
        }

    }

    public bool Exist( string strABName )
    {
        if(abCache.ContainsKey( strABName ))
        {
            return true;
        }
        return false;
    }

    public AssetBundle GetAssetBundle(string strABName)
    {
        if(abCache.ContainsKey(strABName))
        {
            return abCache[strABName];
        }
        return null;
    }
    

}
