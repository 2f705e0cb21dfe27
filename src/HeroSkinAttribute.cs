/*
 * Fills a skin card from a hero description and a skin description. The head icon is set through
 * HeroResMgr callbacks, the skin name goes to a label, and each nonzero skin attribute becomes a
 * label cloned from prefabOb into a UIGrid container. UpdateView empties the container first, so
 * it can be called again with another skin. Hide destroys the labels kept in attribList, and the
 * skin and hero IDs stay in fields between calls.
 */
using UnityEngine;
using System.Collections.Generic;
using Moba;

/// <summary>
/// 相应的皮肤属性
/// </summary>
public class HeroSkinAttribute : MonoBehaviour
{
    /// <summary>
    /// 皮肤名称
    /// </summary>
    public UILabel skinName;

    /// <summary>
    /// 英雄名
    /// </summary>
    public UILabel heroName;
    
    /// <summary>
    /// 文本Prefab
    /// </summary>
    public GameObject prefabOb;

    /// <summary>
    /// 容器
    /// </summary>
    public GameObject attrbContainer;

    public GameObject nameGroup;
    public GameObject attribGroup;

    /// <summary>
    /// 头像
    /// </summary>
    public UITexture heroIcon;

    /// <summary>
    /// 皮肤ID
    /// </summary>
    private int skinID;
    private int heroID;

    /// <summary>
    /// Holds the labels that UpdateView creates so that Clear can destroy them later.
    /// </summary>
    List<UILabel> attribList = new List<UILabel>();

    public void UpdateView(MobaResDBMeta.HeroDescCompress heorDesc, MobaResDBMeta.HeroSkinDesc skinDesc)
    {
        // When skinDesc is null, skinID keeps its value from the previous call, and that value
        // picks which head loads below.
        if(null != skinDesc)
        {
            skinID = skinDesc.iSkinID;
        } else
        {
            LOGHelper.LogError("skinDesc == null");
        }
        
        heroID = heorDesc.iID;

        MBHeroData data = HeroCache.GetHeroDataByID(heroID);
        // The default skin loads the plain hero head by hero ID, and any other skin loads the skin
        // head by skin ID. If HeroCache has no data for the hero, neither load runs and heroIcon
        // keeps its old texture.
        if (data != null && skinID == data.HeroConfig.stDefaultSkin.iSkinID)
        {
            HeroResMgr.LoadHeroHead(heroID,HeadTextureLoadFinish, HeadMatLoadFinish, false);
        }
        else if (data != null && skinID != data.HeroConfig.stDefaultSkin.iSkinID)
        {
            HeroResMgr.LoadHeroSkinHead(skinID, HeadTextureLoadFinish, HeadMatLoadFinish, false);
        }

        UIGrid grid = null;
        if (null != attrbContainer)
        {
            grid = attrbContainer.GetComponent<UIGrid>();
            while (grid.transform.childCount > 0)
            {
                // DestroyImmediate lowers childCount inside the loop. A deferred Destroy would
                // leave the first child in place, and the loop would never end.
                DestroyImmediate(grid.transform.GetChild(0).gameObject);
            }
        }
       
        if (null != attribGroup)
        {
            attribGroup.SetActive(false);
        }
            

        // With no skin description, the container is hidden and nothing further is filled.
        if (null == skinDesc)
        {
            if (null != attrbContainer)
            {
                attrbContainer.gameObject.SetActive(false);

                return;
            }
        }

        skinName.text = HeroSkinMgr.GetSkinDisplayName(skinDesc);

        MobaResDBMeta.AttrValueOne[] skinAttrVal = skinDesc.astSkinAttr;
        // With no attributes, the container is hidden and attribGroup stays inactive, as it was
        // set above.
        if (skinAttrVal == null || skinAttrVal.Length == 0)
        {
            if (null != attrbContainer)
            {
                attrbContainer.gameObject.SetActive(false);
                return;
            }
        }

        bool haveAttri = false;
        if (null != attrbContainer)
        {
            attrbContainer.gameObject.SetActive(true);
        }
        if (null != prefabOb && null != attrbContainer)
        {
            for (int i = 0;i < skinAttrVal.Length; ++i)
            {
                MobaResDBMeta.AttrValueOne attrb = skinAttrVal[i];
                // For example, entries with values 0, 30 and 0 produce one label: the attribute
                // description followed by "+30".
                if(attrb.dwValue == 0)//全为0的失效
                    continue;
                GameObject prefab = NGUITools.AddChild(attrbContainer, prefabOb);
                prefab.SetActive(true);
                UILabel prefabLabel = prefab.GetComponent<UILabel>();
                prefabLabel.text = PVEHeroAttriDescTableMgr.GetHeroAttriDesc((Moba.AttrType)attrb.wAttrID) + "+" + attrb.dwValue;
                attribList.Add(prefabLabel);
                haveAttri = true;
            }
        }

        if (null != attribGroup)
        {
            // attribGroup shows only if at least one label was created.
            attribGroup.SetActive(haveAttri);
        }


        if (null != attrbContainer)
        {
            grid = attrbContainer.GetComponent<UIGrid>();
            // Reposition lays out the labels that were just added.
            grid.Reposition();
        }
        
    }

    #region heroIcon Download Call Back
    /// <summary>
    /// Both callbacks check heroIcon, so an unassigned icon is skipped.
    /// </summary>
    private void HeadTextureLoadFinish(Texture texture)
    {
        if (heroIcon != null)
        {
            heroIcon.mainTexture = texture;
        }
    }

    private void HeadMatLoadFinish(Material mat)
    {
        if (heroIcon != null)
        {
            heroIcon.material = mat;
        }
    }
    #endregion

    private void Clear()
    {
        for (int i = 0; i < attribList.Count; ++i )
        {
            UILabel label = attribList[i];
            // A destroyed Unity object compares equal to null, so labels already gone are skipped.
            if (null == label)
                continue;

            Destroy(label.gameObject);
        }

        attribList.Clear();
    }

    public void Hide()
    {
        Clear();
    }
}
