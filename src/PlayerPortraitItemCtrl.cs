/*
 * Drives one entry of a portrait list, loading its image from a web URL or from item resources
 * depending on the item id, and broadcasting the item id when clicked.
 */
using System.Collections.Generic;
using MOBAProtocol;
using UnityEngine;
using static NetResMgrProxy;

using JALBEREN;

public class PlayerPortraitItemCtrl : MonoBehaviour, NetResOnFinish
{
	public UITexture icon;

	public HeadIconDec itemData;

	IdTypeItem portraitItem = new IdTypeItem();

	bool newFlag = true;

    void Awake()
    {
        UIEventListener.Get(this.gameObject).onClick = SendShowPortrait;
    }

	public void UpdateItem (HeadIconDec dec)
	{
		if (dec == null)
		{
			return;
		}

		itemData = dec;

		// This id loads from itemData.url through Res.Load with this object as receiver, so the
		// result arrives in OnLoadFinish; other ids take their icon path from the item table.
		if (itemData.itemID == RoleHeadAndBorderMgr.NETWORK_PORTRAIT_ID)
		{
			string url = itemData.url;

			if(string.IsNullOrEmpty(url))
			{
                LOGHelper.Log("没有该角色头像的url地址！", url);
				return;
			}

			// URLs on this host without a width get a 64x64 size request, joined with & when a
			// query string exists and with ? otherwise.
			if(url.IndexOf("graph.facebook.com") != -1 && url.IndexOf("width=") == -1)
			{
				if(url.LastIndexOf('?') != -1){
					url += "&width=64&height=64";
				}else{
					url += "?width=64&height=64";
				}
			}

            LOGHelper.Log("ShowSNGHead=", url);

			Res.Load(url, this);
		}
		else
		{
			var dec2 = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.WareDescCompress>((int)itemData.itemID);
			if (null != dec2)
			{
				string weaponPriIconUrl = dec2.GetString(dec2.szIcon);

				ItemResMgr.LoadItemRes(weaponPriIconUrl, OnHeadTextureLoadFinish,OnHeadMatLoadFinish);
			}
		}
	}

	public void SetUse(bool flag){

		// Sends a type 1 logo change request the first time it is called with false; unlike the
		// border item there is no new-mark check.
		if(!flag && newFlag){
			portraitItem.dwItemID = itemData.itemID;
			portraitItem.bType = itemData.iconType;
      		portraitItem.bFlag = 0;
			newFlag = false;
			RoleHeadAndBorderMgr.SendChangeLogoReq(1,portraitItem);
		}
	}

    void SendShowPortrait(GameObject btn)
    {
        if (itemData != null)
        {
            LOGHelper.Log(itemData.itemID);
            Messenger.Broadcast<uint>("UI_PlayerPortraitSelect", itemData.itemID);
        }
    }

    void OnHeadTextureLoadFinish(Texture texture)
    {
        if (icon != null)
        {
            icon.mainTexture = texture;
        }
    }

	void OnHeadMatLoadFinish(Material mat)
	{
		if (icon != null)
		{
		}
	}

    #region NetResMgrProxy.NetResOnFinish接口的实现: 加载网络资源文件
    public void OnLoadFinish(string url, string code, Texture2D obj, object UserData)
    {
        if (obj != null)
        {
            icon.mainTexture = obj;
        }
        else
        {
            // On failure the error code is logged and reported as an event added to the default
            // user info.
            LOGHelper.Log("加载图片资源失败，原因+",code);
			
			Dictionary<string, string> param = EventReport.GetDefaultUserInfo();
			param.Add("errorCode", code);
			EventReport.ReportEvent("Service_GetPhotoFail", param, false);
			
        }
    }
    #endregion
}
