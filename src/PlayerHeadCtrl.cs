using MobaResDBMeta;
using MOBAProtocol;
using Moba;
using System;
using System.Collections.Generic;
using UnityEngine;
using JALBEREN;

/// <summary>
/// 玩家头像处理类
/// </summary>
public class PlayerHeadCtrl : MonoBehaviour, NetResMgrProxy.NetResOnFinish
{
	public class PlayerHead
	{
		public string name = string.Empty;
		public ulong roleID;
		public uint vipLevel;
		public string headUrl = string.Empty;
		public uint level;
		public int logoFrameID;
		public IdTypeItem stLogoID;
		public int rankExp;
	}

	private const string NORMAL_QQ_VIP_ICON = "huiyuan";
	private const string SUPER_QQ_VIP_ICON = "chaojihuiyuan";

	private ulong roleID;
    public UISprite border;
	public UITexture playerIcon;
	public UILabel vipLv;
	public UILabel nameTxt;
	public UILabel LVTxt;
  public UITexture rankPic;
  public UISprite rankSprite;
	public UILabel rankTxt;

    //用于复杂UI，抛出头像资源加载
    public delegate void SetHeadTextureCallback(Texture texture);
    public SetHeadTextureCallback OnSetHeadTexture;

	public ulong RoleID {
		get {
			return roleID;
		}
	}

	private PlayerHead head;
    private Vector3 OldPos = Vector3.zero;
    public UISprite qqPrivilege;

    //默认为true,当外面同时设置头像框类型 和 段位勋章ID 时将其设置为头像框类型
    private bool isRankBorder = true;
    public bool IsRankBorder
    {
        get { return isRankBorder; }
        set { isRankBorder = value; }
    }

	public static PlayerHead CreatePlayerHeadFromRoleInfo(CSSimRole roleInfo){
		PlayerHead head = new PlayerHead();
		if(roleInfo == null) {
			return head;
		}
		head.roleID = roleInfo.ullRoleID;
		if(roleInfo.ullRoleID == Moba.RoleInfoCache.playerID) {
			head.name	= GameDataMgr.GetDBString(Moba.RoleInfoCache.playerBase.szName, true);
			head.vipLevel = Moba.RoleInfoCache.playerBase.wVipLevel;
			head.level = Moba.RoleInfoCache.playerBase.wLevel;
			head.rankExp = Moba.RoleInfoCache.PlayerBattleInfo.stPeraonalRankInfo.stAchievementInfo.iRankExp;

			head.logoFrameID = Moba.RoleInfoCache.playerBase.wLogoFrameID;
			head.stLogoID = Moba.RoleInfoCache.playerBase.stLogoID;
			head.headUrl = (roleInfo==null)?GameDataMgr.GetDBString(Moba.RoleInfoCache.playerSns.szPicture, true):GameDataMgr.GetDBString(roleInfo.stSimSnsInfo.szPicture, false);
		}
		else{
			//vipLv的获取
			head.name		= GameDataMgr.GetDBString(roleInfo.stSimBaseInfo.szName, true);
			head.vipLevel	= roleInfo.stSimBaseInfo.wVipLevel;
			head.level		= roleInfo.stSimBaseInfo.wLevel;
			head.rankExp	= roleInfo.stSimEx.stPvpSimpleInfo.stPersonalRankInfo.iRankExp;

			head.logoFrameID = roleInfo.stSimBaseInfo.wLogoFrameID;
			head.stLogoID	= roleInfo.stSimBaseInfo.stLogoID;
			head.headUrl	= GameDataMgr.GetDBString(roleInfo.stSimSnsInfo.szPicture, true);
		}
		return head;
	}
	
	[Obsolete("PlayerHeadCtrl.LoadHeadTexutureByRole is obsolete. Use UpdatePlayerHeadByOpenID or UpdatePlayerHeadByCSSimRole")]
	public static void LoadHeadTexutureByRole ( CSSimRole roleInfo, EntryTexture.TextureLoadFinish onFinishListnerT ){
		PlayerHead head = CreatePlayerHeadFromRoleInfo(roleInfo);
		
		if(head.headUrl == string.Empty) {
			ShowGameHead2(head, onFinishListnerT);
		}
	}

	private static void ShowGameHead2(PlayerHead data, EntryTexture.TextureLoadFinish onFinishListnerT)
	{
        //修复死机
        if (data == null || (data != null && data.stLogoID == null))
        {
            LOGHelper.LogError("PlayerHeadCtrl---ShowGameHead--------data.stLogoID === null");
            return;
        }

		WareDescCompress item = JALBEREN.CoreEntry.dataMgr.GetGameData<WareDescCompress>((int)data.stLogoID.dwItemID);
		string head_icon = "H_S_22";
		if (item != null) {
			head_icon = item.GetString(item.szIcon);
		}
		ItemResMgr.LoadItemRes(head_icon, onFinishListnerT);
	}

	public void UpdatePlayerHeadByOpenID (ulong roleId){
		//当前玩的头像优先取自己的网络头像。
		if(roleId == Moba.RoleInfoCache.playerID) {
			CSSimRole roleInfo = OtherPlayersInfoMgr.GetPlayerRoleInfoByRoleID(roleId);
			PlayerHead head = new PlayerHead();
			head.roleID = roleId;
			head.name		= GameDataMgr.GetDBString(Moba.RoleInfoCache.playerBase.szName, true);
			head.vipLevel	= Moba.RoleInfoCache.playerBase.wVipLevel;
			head.level		= Moba.RoleInfoCache.playerBase.wLevel;
			head.rankExp	= Moba.RoleInfoCache.PlayerBattleInfo.stPeraonalRankInfo.stAchievementInfo.iRankExp;

			head.logoFrameID = Moba.RoleInfoCache.playerBase.wLogoFrameID;
			head.stLogoID	= Moba.RoleInfoCache.playerBase.stLogoID;
			
			head.headUrl	= (roleInfo!=null)?
				GameDataMgr.GetDBString(roleInfo.stSimSnsInfo.szPicture, false):
					GameDataMgr.GetDBString(Moba.RoleInfoCache.playerSns.szPicture, false);
			UpdatePlayerHead(head);
		}
		else{
			CSSimRole roleInfo = OtherPlayersInfoMgr.GetPlayerRoleInfoByRoleID(roleId);
			if(roleInfo != null) {
				UpdatePlayerHeadByCSSimRole(roleInfo);
			}
		}
	}
	public void UpdatePlayerHeadByCSSimRole ( CSSimRole roleInfo)
	{
		UpdatePlayerHead(CreatePlayerHeadFromRoleInfo(roleInfo));
	}
	private void UpdatePlayerHead ( PlayerHead data ){
		head = data;
		roleID = data.roleID;

		// load head and borger
		if (border != null) 
		{
            SetBorder();
        }

		// player name
		if (nameTxt != null) {
			nameTxt.Translated = false;
			bool bIsAI = UIGlobalMethods.IsAI(roleID);
			UIGlobalMethods.ShowNameColorByVipLevel(nameTxt, data.name, data.vipLevel,bIsAI);
		}
		// player LV
		if (LVTxt != null) {
			LVTxt.text = data.level.ToString();
		}
		// head
		if (data.headUrl != string.Empty && data.stLogoID != null && data.stLogoID.dwItemID == RoleHeadAndBorderMgr.NETWORK_PORTRAIT_ID) {
			ShowSNGHead(data.headUrl);
		} else {
			ShowGameHead(data);
		}

		ShowRank();
	}

    /// <summary>
    /// 头像资源加载
    /// </summary>
    /// <param name="data"></param>
    private void ShowGameHead(PlayerHead data)
    {
        //修复死机
        if (data == null || (data != null && data.stLogoID == null))
        {
            LOGHelper.LogError("PlayerHeadCtrl---ShowGameHead--------data.stLogoID === null");
            return;
        }
        int type = data.stLogoID.bType;

        switch (type)
        {
            case (int)ERoleHeadType.ROLE_HEAD_GAME_IMG:
            case (int)ERoleHeadType.ROLE_HEAD_IMG://使用自己头像库图片

                //默认头像处理
                WareDescCompress item = JALBEREN.CoreEntry.dataMgr.GetGameData<WareDescCompress>((int)data.stLogoID.dwItemID);
                string icon = "H_S_22";
                if (item != null)
                {
                    icon = item.GetString(item.szIcon);
                }

                ItemResMgr.LoadItemRes(icon, OnHeadTextureLoadFinish);
                break;

            case (int)ERoleHeadType.ROLE_HEAD_AI:
                //生成对应AI的随机头像
                List<uint> IconIDs = new List<uint>();
                GameData<DataKey1, AIIconDesc> icons = JALBEREN.CoreEntry.dataMgr.GetGameData<DataKey1, AIIconDesc>();
                if (icons != null)
                {
                    Dictionary<DataKey1, AIIconDesc> iconsDic = icons.dataTable;
                    foreach (KeyValuePair<DataKey1, AIIconDesc> kv in iconsDic)
                    {
                        AIIconDesc temp = kv.Value;
                        if (temp.bType == (int)ERoleHeadType.ROLE_HEAD_AI)
                        {
                            IconIDs.Add(temp.dwInfoID);
                        }
                    }
                }
                if (IconIDs.Count == 0) 
                    break;
                int index = (int)data.stLogoID.dwItemID % IconIDs.Count;
                
                //默认头像处理
                WareDescCompress itemai = JALBEREN.CoreEntry.dataMgr.GetGameData<WareDescCompress>((int)IconIDs[index]);
                string iconai = "H_S_22";
                if (itemai != null)
                {
                    iconai = itemai.GetString(itemai.szIcon);
                }

                ItemResMgr.LoadItemRes(iconai, OnHeadTextureLoadFinish);
                break;

            default:
                break;
        }

    }
	
	public void ShowSNGHead(string url){
		if(string.IsNullOrEmpty(url)) {
			LOGHelper.Log("没有该角色头像的url地址！",url);
			return;
		} else {
			if(url.LastIndexOf('?') != -1) {
				url += "&width=64&height=64";
			} else {
				url += "?width=64&height=64";
			}
			LOGHelper.Log("ShowSNGHead=",url);
			NetResMgrProxy.Res.Load(url, this);
		}
	}
	
	public void OnLoadFinish(string url, string code, Texture2D obj, object UserData)
	{
        if (obj != null)
        {
            if (OnSetHeadTexture != null)
            {
                OnSetHeadTexture(obj);
            }
            playerIcon.mainTexture = obj;
		} else {
			LOGHelper.Log("加载图片资源失败，原因+", code);
            Dictionary<string, string> userInfo = EventReport.GetDefaultUserInfo();
            userInfo.Add("errorCode", code);
            EventReport.ReportEvent("Service_GetPhotoFail", userInfo, false);
        }
	}
	
	public void SetBorder(){
		if (border != null) {
            if (isRankBorder == false)
            {
                border.spriteName = "touxk00";
            }
            else
            {
                PVPRankDesc rankdec = BattleServerLogicCtrl.GetCurRankDesc(head.rankExp);
                // 设置玩家头像边缘对应的边框id
                if (rankdec != null)
                {
                    int maxid = 0;
                    for (int k = 0; k < RoleHeadAndBorderMgr.boderList.Count; k++)
                    {
                        var borderid = RoleHeadAndBorderMgr.boderList[k];
                        if ((int)rankdec.wID >= borderid.iParam1)
                        {
                            if (maxid < borderid.iParam1)
                            {
                                border.spriteName = borderid.szIcon;
                                maxid = borderid.iParam1;
                            }
                        }
                    }

                    //设置为头像框时，默认根据段位ID获取头像iD
                    if (LVTxt != null)
                    {
                        //lv 背景,注：玩家排行榜界面策划不需要底顶的底光
                        UISprite lvbg = LVTxt.gameObject.GetComponentInChildren<UISprite>();
                        if (lvbg != null)
                        {
                            //邊框圖標（icon_09）添加一個大寫英文字母‘L’的小尾巴。
                            lvbg.spriteName = border.spriteName + "_lv";
                        }
                    }
                }
#if !UNITY_FLASH && !UNITY_WEBPLAYER
                UIWidget widget = border.gameObject.GetComponent<UIWidget>();
                if (widget != null)
                    widget.MakePixelPerfect();
#endif
            }
		}
	}

    /// <summary>
    /// 根据头像框ID设置头像框
    /// logoFrameID：头像框ID
    /// </summary>
    public void SetBorderById(int logoFrameID)
    {
        if (border != null)
        {
            // 默認頭像框 icon_01
            if (logoFrameID == 0)
            {
                border.spriteName = Moba.UIGlobalMethods.GetRoleBorderNameByVipLv(0);
                if (vipLv != null)
                {
                    vipLv.gameObject.SetActive(false);
                }
            }
            else
            {
                HeadBoderDec headBorderDec = RoleHeadAndBorderMgr.GetBorderInfo(logoFrameID);
                if (headBorderDec != null)
                {
                    border.spriteName = headBorderDec.szIcon;
                }

                //设置头像框时，根据头像框ID设置等级背景图
                if (LVTxt != null)
                {
                    //lv 背景,注：玩家排行榜界面策划不需要底顶的底光
                    UISprite lvbg = LVTxt.gameObject.GetComponentInChildren<UISprite>();
                    if (lvbg != null)
                    {
                        //邊框圖標（icon_09）添加一個大寫英文字母‘L’的小尾巴。
                        lvbg.spriteName = border.spriteName + "_lv";
                    }
                }
            }

#if !UNITY_FLASH && !UNITY_WEBPLAYER
            UIWidget widget = border.gameObject.GetComponent<UIWidget>();
            if (widget != null)
                widget.MakePixelPerfect();
#endif
        }
    }
	
	
	public void UpdateLevel(uint newLevel) {
		if (head != null) {
			head.level = newLevel;
			if(LVTxt != null) {
				LVTxt.text = head.level.ToString();
			}
		}
	}
	
	public void UpdateName(string name) {
		if (head != null) {
			head.name = name;
		}
		
		if(nameTxt != null) {
			nameTxt.Translated = false;
			UIGlobalMethods.ShowNameColorByVipLevel(nameTxt, name, 0);
		}
	}
	
	public void UpdateVipLv(uint newVipLv) {
		if (head != null) {
			head.vipLevel = newVipLv;
			if(nameTxt != null) {
				nameTxt.Translated = false;
				UIGlobalMethods.ShowNameColorByVipLevel(nameTxt, head.name, head.vipLevel, UIGlobalMethods.IsAI(roleID));
			}
            SetBorder();
		}
	}
	
	//LoadBorderHead
	private void OnRoleBorderLoadFinish(UIAtlas atlas)
	{
		if (border != null)
		{
			border.atlas = atlas;
		}
	}

    //顯示PVP排位圖標 和 排位名字
	private void ShowRank () {
        if (rankPic != null || rankTxt != null || rankSprite != null)
        {
            PVPRankDesc rankdes = BattleServerLogicCtrl.GetCurRankDesc(head.rankExp);

			if ( null == rankdes ){
				LOGHelper.LogError("GetCurRankDesc: " + head.rankExp + " return null");
			}
            
			if ( null != rankSprite && null != rankdes ){
                rankSprite.spriteName = TDRTools.byteToStr(rankdes.szIcon);
            }

            if(rankPic != null)
            {
                if(rankdes != null)
                {
                    rankPic.mainTexture = BattleServerLogicCtrl.LoadPic(rankdes.szIcon);
                    rankPic.material = BattleServerLogicCtrl.LoadMaterial(rankdes.szIcon);
                }
                else
                {
                    rankPic.mainTexture = null;
                    rankPic.material = null;
                }
            }

            if (rankTxt != null)
            {
                if(rankdes != null)
                {
                    rankTxt.text = GameDataMgr.GetDBString( rankdes.szRankName, false );
                }
                else
                {
                    rankTxt.text = string.Empty;
                }
            }
        }
	}

    //公共头像，头像资源动态加载
    void OnHeadTextureLoadFinish(Texture texture)
    {
        if (OnSetHeadTexture != null)
        {
            OnSetHeadTexture(texture);
        }
        if (playerIcon != null)
            playerIcon.mainTexture = texture;
    }

    //头像框，头像框资源动态加载
    void OnHeadMatLoadFinish(Material mat)
    {
        if (playerIcon != null)
        {
        }
    }
}
