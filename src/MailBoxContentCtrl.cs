/*
 * Shows one mailbox message in a popup and handles its buttons. OnShow takes the mail descriptor
 * and picks the system panel or the user panel by mail type. It sets the button label and which of
 * the delete and confirm buttons is visible, then fills the body from MailBoxDataCache: template
 * text whose numbered placeholders are filled from the mail's parameter list, plus attachment
 * items. Both buttons go to OnConfirm, which opens the present panel or sends a claim request and
 * then closes the popup through OnClose.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALBEREN;
using UnityEngine;
using MOBAProtocol;
using MobaResDBMeta;
using Moba;
using DataCenter;

public class MailBoxContentCtrl : BaseUI
{
    public GameObject SysContentObj;
    public GameObject SngContentObj;

    public GameObject ItemPrefab;

    public UILabel SysMailTitleLb;
    public UILabel SysMailContentLb;
    public UIGrid SysRewardContainer;
    public GameObject ConfirmObj;
    public GameObject DelObj;
    public GameObject CloseObj;
    public UILabel BtnLb;
    /// <summary>
    /// Set by OnShow and read by every other method here, so those methods depend on OnShow having
    /// received a non-null descriptor first.
    /// </summary>
    private MailBoxContentShow mail = null;
    /// <summary>
    /// Gets one control per spawned attachment in ShowSysMailContent and is cleared at the start of
    /// each fill.
    /// </summary>
    private List<BaseItemCtrl> rewardCtrlList = new List<BaseItemCtrl>();

    /// <summary>
    /// The single item slot of the user panel. It shows the money attachment or the requested item,
    /// and ShowThankMsgItem hides it.
    /// </summary>
    public BaseItemCtrl SNGEnergyItemCtrl;
    public UILabel SNGItemDesLabel;

    /// <summary>
    /// Set to true just before each claim request. While it is true OnConfirm returns at once, so
    /// repeated clicks cannot send the request again.
    /// </summary>
    private bool IsSendGetMesssage = false;

    /// <summary>
    /// Makes OnClose call DisableInterface at most once, because both the close button and
    /// OnConfirm call OnClose.
    /// </summary>
    private bool m_IsCloseState = false;
    public override void OnShow(object param = null)
    {
        base.OnShow(param);
        // A null param returns before any panel is touched. Mail types not listed in the switch
        // leave the panels as they were.
        mail = (MailBoxContentShow)param;
        if (mail == null)
        {
            return;
        }
        switch (mail.MailType)
        {
            case ROLE_MAIL_TYPE.ROLE_MAIL_SYS_NORMAL:
            case ROLE_MAIL_TYPE.ROLE_MAIL_SYS_ACTIVE:
            case ROLE_MAIL_TYPE.ROLE_MAIL_GAME_RESULT:
                ShowSysMailContent();
                MailOneCS tempData = MailBoxDataCache.GetMailOneCS(mail.MailIndex, mail.MailType);
                if (tempData != null)
                {
                    if (MailBoxDataCache.IsNormalSysMail(tempData))//是可删除邮件
                    {
                        BtnLb.text = Localization.Get("Text_MailBoxContentCtrl_1");
                        DelObj.SetActive(true);
                        ConfirmObj.SetActive(false);
                    }
                    else
                    {
                        BtnLb.text = Localization.Get("Text_MailBoxContentCtrl_2");
                        DelObj.SetActive(false);
                        ConfirmObj.SetActive(true);
                    }
                }
                else
                {
                    // With no cache entry the mail is handled like a non-deletable one and gets
                    // the confirm button.
                    BtnLb.text = Localization.Get("Text_MailBoxContentCtrl_2");
                    DelObj.SetActive(false);
                    ConfirmObj.SetActive(true);
                }
                SysContentObj.SetActive(true);
                SngContentObj.SetActive(false);
                break;
            case ROLE_MAIL_TYPE.ROLE_MAIL_USER:
                MailOneCS tempData2 = MailBoxDataCache.GetMailOneCS(mail.MailIndex, mail.MailType);
                // A user mail of template 67 only offers deletion. Every other user mail gets the
                // confirm button, which template 66 may change later.
                if (tempData2 != null && tempData2.dwTemplateId == 67)//好友赠送邮件用作通知
                {
                    BtnLb.text = Localization.Get("Text_MailBoxContentCtrl_1");//"删  除";
                    DelObj.SetActive(true);
                    ConfirmObj.SetActive(false);
                }
                else
                {
                    BtnLb.text = Localization.Get("Text_MailBoxContentCtrl_3");//"收  取";
                    DelObj.SetActive(false);
                    ConfirmObj.SetActive(true);
                }
                // Runs after the button setup above so that the template 66 branch inside
                // ShowSngMailContent can override the label, the delete button's visibility and
                // both button positions.
                ShowSngMailContent();
                SysContentObj.SetActive(false);
                SngContentObj.SetActive(true);
                break;

        }
    }

    public void OnDestroy()
    { }

    void Start()
    {
        // Both buttons share one handler. OnConfirm tells them apart by comparing the clicked
        // object with ConfirmObj and DelObj.
        UIEventListener.Get(ConfirmObj).onClick = OnConfirm;
        UIEventListener.Get(DelObj).onClick = OnConfirm;
        UIEventListener.Get(CloseObj).onClick = OnClose;
    }

    /// <summary>
    /// Fills the system panel's title and body, then spawns one item per attachment. A missing mail
    /// entry or a missing template logs an error and returns before any attachment is shown.
    /// </summary>
    void ShowSysMailContent()
    {
        rewardCtrlList.Clear();
        MailOneCS oneDataCS = MailBoxDataCache.GetMailOneCS(mail.MailIndex, mail.MailType);
        if (oneDataCS == null)
        {
            LOGHelper.LogError("没有系统邮件数据, index = ", mail.MailIndex);
            return;
        }
        // Template id 0 means the title and content are stored in the mail itself instead of in a
        // MailTemplate row.
        if (oneDataCS.dwTemplateId == 0)
        {
            SysMailTitleLb.text = LanguageHelper.GetLanguageString(GameDataMgr.GetDBString(oneDataCS.szTitle, true));
            string DBsting = LanguageHelper.GetLanguageString(GameDataMgr.GetDBString(oneDataCS.szContent, true));
            // Turns literal two-character backslash-n sequences from the stored text into real
            // line breaks.
            SysMailContentLb.SetTextWithoutLanguageTranslate(DBsting.Replace("\\n", "\n"));
        }
        else
        {
            MobaResDBMeta.MailTemplate mailTemplate = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.MailTemplate>((int)(oneDataCS.dwTemplateId));
            if (mailTemplate == null)
            {
                LOGHelper.LogError("系统邮件模版数据错误, index = ", mail.MailIndex, " 邮件模版ID = ", oneDataCS.dwTemplateId);
                return;
            }
            SysMailTitleLb.text = GameDataMgr.GetDBString(mailTemplate.szTitle, false);
            string dbString = GameDataMgr.GetDBString(mailTemplate.szContent, false);
            // Placeholders are filled only when "{0}" is present. For example, with content "Got
            // {0} x{1}" and params [string S, int 5], index 0 is replaced by the DB string for S
            // and index 1 by "5".
            if (dbString.IndexOf(@"{0}") != -1)
            {
                for (int i = 0; i < oneDataCS.stParamList.bListNum; i++)
                {
                    // Builds the placeholder for index i, e.g. i = 3 gives "{3}". Placeholders
                    // numbered at or above bListNum stay untouched.
                    string needChange = @"{0}".Replace("0", i.ToString());
                    string changeTo = string.Empty;
                    if (dbString.IndexOf(needChange) != -1)
                    {
                        MailOneParam param = oneDataCS.stParamList.astParam[i];
                        // bType 0 marks an integer parameter, which is written as a number. Any
                        // other type is looked up as a DB string.
                        if (param.bType == 0)
                        {
                            changeTo = string.Format("{0}", param.stData.iIParam);
                        }
                        else
                        {
                            if (oneDataCS.dwTemplateId == 65 || oneDataCS.dwTemplateId == 67 || oneDataCS.dwTemplateId == 66)//65:排位赛抢红包通知 67：好友赠送模版
                            {
                                changeTo = GameDataMgr.GetDBString(param.stData.szSzParam, true);
                            }
                            else
                            {
                                 changeTo = GameDataMgr.GetDBString(param.stData.szSzParam, false);
                            }
                        }
                        dbString = dbString.Replace(needChange, changeTo);
                    }

                }
            }
            dbString = dbString.Replace("\\n", "\n");
            // Template 65 keeps the filled template text and appends the mail's own content after
            // a blank line.
            if (oneDataCS.dwTemplateId == 65)
            {
                string tempStr = GameDataMgr.GetDBString(oneDataCS.szContent, true);
                dbString += "\n\n" + tempStr;
            }
            else if (oneDataCS.dwTemplateId == 67)//赠送皮肤通知
            {
                // Template 67 drops the template text and shows only the mail's own content.
                string tempStr = GameDataMgr.GetDBString(oneDataCS.szContent, true);
                dbString = tempStr;
            }
            SysMailContentLb.text = dbString;
        }
        // Without an attachment record the body is shown with no reward items.
        MailAcceCS acceData = MailBoxDataCache.GetMailAcceCS(mail.MailIndex, mail.MailType);
        if (acceData == null)
        {
            return;
        }
        for (int i = 0; i < acceData.bWareNum; i++)
        {
            // Each ware becomes a child of the reward grid built from ItemPrefab, with its tip
            // enabled.
            GameObject ItemObj = NGUITools.AddChild(SysRewardContainer.gameObject, ItemPrefab);
            BaseItemCtrl ctrl = ItemObj.GetComponent<BaseItemCtrl>();
            uint wareid = acceData.astWareList[i].dwWareID;
            ctrl.UpdateItemByNetData(wareid, (MainlandDropType)acceData.astWareList[i].bWareType, acceData.astWareList[i].dwWareNum);
            ctrl.ShowTip = true;
            rewardCtrlList.Add(ctrl);
        }
        // Lays out the children that were just added to the grid.
        SysRewardContainer.Reposition();
    }
    /// <summary>
    /// Fills the user panel. Nothing past the title is shown unless both the attachment record and
    /// the mail info exist.
    /// </summary>
    void ShowSngMailContent()
    {
        SysMailTitleLb.text = MailBoxDataCache.SNGMailBox.GetMailTitle(mail.MailIndex);
        SngContentObj.SetActive(true);
        MailAcceCS data = MailBoxDataCache.GetMailAcceCS(mail.MailIndex, mail.MailType);
        MailOneCS mailInfo = MailBoxDataCache.SNGMailBox.GetMailOneCS(mail.MailIndex);
        if (data!=null&&mailInfo!=null)
       {
           
            // Template 66 needs more than three parameters, since the last three describe the
            // requested item. With three or fewer nothing more is shown.
            if (mailInfo.dwTemplateId == 66)
            {
                if (mailInfo.stParamList.bListNum>3)
                {
                    ShowRequireHeroSkinItem(mailInfo);
                    BtnLb.text =  Localization.Get("赠送");//"赠  送";
                    DelObj.SetActive(true);
                    // Moves delete 150 units left and confirm 150 units right, so the two visible
                    // buttons sit apart.
                    DelObj.transform.localPosition += new Vector3(-150,0,0);
                    ConfirmObj.transform.localPosition += new Vector3(150, 0, 0);
                }
            }
            else if (mailInfo.dwTemplateId == 67)
            {
                ShowThankMsgItem(mailInfo);
            }
            else 
            {
                // Other templates need at least one ware. Without one a system tip is shown and
                // the slot stays unfilled.
                if (data.bWareNum <= 0)
                {
                    TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11175));
                    return;
                }
                // Only the first ware is shown, and it is always drawn as money whatever its own
                // bWareType is.
                SNGItemDesLabel.text = string.Format(Localization.Get("Text_MailBoxContentCtrl_4"), data.astWareList[0].dwWareNum);
                SNGEnergyItemCtrl.UpdateItemByNetData(data.astWareList[0].dwWareID, MainlandDropType.MainlandDrop_Money,data.astWareList[0].dwWareNum);
                SNGEnergyItemCtrl.ShowTip = true;
            }
        }
    }
    /// <summary>
    /// show require hero skin item
    /// </summary>
   void ShowRequireHeroSkinItem(MailOneCS oneData)
    {
        // The parameter list ends with three reserved entries: drop type, ware id and count. Only
        // the entries before them fill placeholders.
        MobaResDBMeta.MailTemplate mailTemplate = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.MailTemplate>((int)(oneData.dwTemplateId));
        string dbString = GameDataMgr.GetDBString(mailTemplate.szContent, false);
        if (dbString.IndexOf(@"{0}") != -1)
        {
            // Example: bListNum 5 gives placeholders from indices 0 and 1, while indices 2, 3 and
            // 4 hold type, id and count.
            for (int i = 0,overNum = oneData.stParamList.bListNum-3; i < overNum; i++)
            {
                string needChange = @"{0}".Replace("0", i.ToString());
                string changeTo = string.Empty;
                if (dbString.IndexOf(needChange) != -1)
                {
                    MailOneParam param = oneData.stParamList.astParam[i];
                    if (param.bType == 0)
                    {
                        changeTo = string.Format("{0}", param.stData.iIParam);
                    }
                    else
                    {
                        changeTo = GameDataMgr.GetDBString(param.stData.szSzParam, false);
                    }
                    dbString = dbString.Replace(needChange, changeTo);
                }

            }
        }
        dbString = dbString.Replace("\\n", "\n");
        // The sender's message is appended after the filled template text.
        string messageDescribe = LanguageHelper.GetLanguageString(GameDataMgr.GetDBString(oneData.szContent, true));
        dbString += "\n\n" + messageDescribe;
        SNGItemDesLabel.text = dbString;
        // Defaults of id 0, count 1 and the skin type stand whenever the matching parameter's
        // bType is not 0.
        uint dwWareId = 0;
        uint dwWareNum = 1;
        MOBAProtocol.MainlandDropType dwWareType = MOBAProtocol.MainlandDropType.MainlandDrop_Skin;
        if (oneData.stParamList.astParam[oneData.stParamList.bListNum - 3].bType == 0)
        {
            dwWareType = (MainlandDropType)oneData.stParamList.astParam[oneData.stParamList.bListNum - 3].stData.iIParam;
        }
        if (oneData.stParamList.astParam[oneData.stParamList.bListNum - 2].bType == 0)
        {
             dwWareId = (uint)oneData.stParamList.astParam[oneData.stParamList.bListNum - 2].stData.iIParam;
        }
        if (oneData.stParamList.astParam[oneData.stParamList.bListNum - 1].bType == 0)
        {
            dwWareNum = (uint)oneData.stParamList.astParam[oneData.stParamList.bListNum - 1].stData.iIParam;
        }

        SNGEnergyItemCtrl.UpdateItemByNetData(dwWareId,dwWareType,dwWareNum);
        SNGEnergyItemCtrl.ShowTip = true;
    }

    /// <summary>
    /// Shows only the mail's own content and hides the item slot.
    /// </summary>
    void ShowThankMsgItem(MailOneCS mailInfo)
    {
        
        SNGItemDesLabel.text = GameDataMgr.GetDBString(mailInfo.szContent, true);
        SNGEnergyItemCtrl.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the present panel for the mail's sender. It reads type and id from the third-last and
    /// second-last parameters, as ShowRequireHeroSkinItem does, and looks up skin goods for the
    /// skin type and hero goods for any other type.
    /// </summary>
    void OpenPresentPanel(MailOneCS oneData)
    {
        PresentPanelCtrl.PresentParam sendParam = new PresentPanelCtrl.PresentParam();
        sendParam.type = PresentPanelCtrl.PresentType.ePresent;
        sendParam.isActive = 0;
       
        sendParam.roleID = oneData.ullSenderRoleID;

        uint dwWareId = 0;
        uint dwWareNum = 1;
        MOBAProtocol.MainlandDropType dwWareType = MOBAProtocol.MainlandDropType.MainlandDrop_Skin;
        if (oneData.stParamList.astParam[oneData.stParamList.bListNum - 3].bType == 0)
        {
            dwWareType = (MainlandDropType)oneData.stParamList.astParam[oneData.stParamList.bListNum - 3].stData.iIParam;
        }
        if (oneData.stParamList.astParam[oneData.stParamList.bListNum - 2].bType == 0)
        {
            dwWareId = (uint)oneData.stParamList.astParam[oneData.stParamList.bListNum - 2].stData.iIParam;
        }
        ShopData shopData = CoreEntry.gameContext.MallInfo.ShopData;
        ShopItemData tempItem;
        if (dwWareType == MOBAProtocol.MainlandDropType.MainlandDrop_Skin)//皮肤类型
        {
            tempItem = shopData.GetItemDataByItemIDAndGoodsType((int)dwWareId, MobaResDBMeta.GoodsType.GoodsType_skin);
        }
        else//大杀器类
        {
            tempItem = shopData.GetItemDataByItemIDAndGoodsType((int)dwWareId, MobaResDBMeta.GoodsType.GoodsType_hero);
        }
        sendParam.itemData = tempItem;
        UIManager.Instance.EnableInterface("PresentPanel", sendParam);
    }




    /// <summary>
    /// Runs the claim-or-present action and then closes the popup.
    /// </summary>
    void OnConfirm(GameObject go)
    {
        if (IsSendGetMesssage)
        {
            return;
        }
        if (JudgeCanFectch())
        {
            if (mail.MailType == ROLE_MAIL_TYPE.ROLE_MAIL_USER)
            {
                MailOneCS oneData = MailBoxDataCache.SNGMailBox.GetMailOneCS(mail.MailIndex);
                if (oneData != null && oneData.dwTemplateId == 66)//需要领取
                {
                    // For template 66, confirm only opens the present panel and sends no claim,
                    // while delete sends the claim request.
                    if (go == ConfirmObj)
                    {
                        OpenPresentPanel(oneData);
                    }
                    else if (go == DelObj)
                    {
                        IsSendGetMesssage = true;
                        MailBoxDataCache.SendGetCurrMailAcceCSReq(mail);
                    }

                }
                else
                {
                    IsSendGetMesssage = true;
                    MailBoxDataCache.SendGetCurrMailAcceCSReq(mail);
                }
            }
            else
            {
                IsSendGetMesssage = true;
                MailBoxDataCache.SendGetCurrMailAcceCSReq(mail);
            }
        }
        // Closes in every path that passes the guard, including when only the present panel was
        // opened.
        OnClose(null);//领完收起界面
    }

    void OnClose(GameObject go)
    {
        if (m_IsCloseState)
        {
            return;
        }
        m_IsCloseState = true;
        UIManager.Instance.DisableInterface("UI_MailBoxContent");
    }

    /// <summary>
    /// Set by JudgeCanFetchSys. The goods flag is only ever set to true, while the two currency
    /// flags are set or cleared on each check.
    /// </summary>
    bool m_jbDeadLine = false;//金币问号
    bool m_diamondDeadLine = false;//钻石问号
    bool m_sdqDeadLine = false;//神灯
    bool m_wareDeadLine = false;//物品
    bool m_energyDeadLine = false;//能量

    #region 判断是物品否上限
    /// <summary>
    /// Returns true for every mail type. For normal system mail it first runs JudgeCanFetchSys,
    /// which updates the cap flags.
    /// </summary>
    bool JudgeCanFectch()//根据可领取的物品等判断是否能领取如点券等
    {
        switch (mail.MailType)
        {
            case ROLE_MAIL_TYPE.ROLE_MAIL_SYS_NORMAL:
                JudgeCanFetchSys();
                break;
            case ROLE_MAIL_TYPE.ROLE_MAIL_USER:
                {
                    break;
                }
        }
        return true;
    }

    /// <summary>
    /// Compares each attachment with the current bag amounts. Energy and skin wares are not
    /// checked.
    /// </summary>
    void JudgeCanFetchSys()
    {
        MailAcceCS data = MailBoxDataCache.GetMailAcceCS(mail.MailIndex, mail.MailType);
        if (data == null)
        {
            LOGHelper.LogError("MailBoxContentCtrl---JudgeCanFetchSys--------is not MailAcceCS! mail.MailIndex = " + mail.MailIndex);
            return;
        }
        for (int i = 0; i < data.bWareNum; i++)
        {
            switch ((MainlandDropType)data.astWareList[i].bWareType)
            {
                case MainlandDropType.MainlandDrop_Goods://物品   
                    {
                        uint num = BagCache.GetBagWareNum(data.astWareList[i].dwWareID);
                        // Example: 9990 in the bag plus 20 incoming gives 10010, which exceeds
                        // 9999 and sets the goods flag.
                        if (num + data.astWareList[i].dwWareNum > 9999u)
                        {
                            m_wareDeadLine = true;
                        }
                    }
                    break;
                case MainlandDropType.MainlandDrop_Energy://能量
                    break;
                case MainlandDropType.MainlandDrop_Skin://皮肤
                    break;
                case MainlandDropType.MainlandDrop_Money://货币
                    {
                        if (data.astWareList[i].dwWareID == (uint)(ENUM_MARKETMONEY_TYPE.ENUM_MARKETMONEY_DIAMOND))//钻石
                        {
                            // The diamond and gold checks each set their flag when bag plus
                            // incoming exceeds 1000000000, and clear it otherwise.
                            if (BagCache.GetBagDiamondNum() + data.astWareList[i].dwWareNum > 1000000000ul)
                            {
                                m_diamondDeadLine = true;
                            }
                            else
                            {
                                m_diamondDeadLine = false;
                            }
                        }
                        if (data.astWareList[i].dwWareID == (uint)(ENUM_MARKETMONEY_TYPE.ENUM_MARKETMONEY_JINBI))//金币
                        {
                            if (BagCache.GetBagJinbiNum() + data.astWareList[i].dwWareNum > 1000000000ul)//金币
                            {
                                m_jbDeadLine = true;
                            }
                            else
                            {
                                m_jbDeadLine = false;
                            }
                        }
                        break;
                    }
            }
        }
    }
    #endregion
}
