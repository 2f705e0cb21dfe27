/*
 * Runs the SNG mail tab. It lists the cached SNG mails in a dynamic scroll view, shows the mail
 * count out of 100 and the received energy against a configured cap, and gates the collect-all
 * button. Start subscribes to messenger events for mail arrival, fetch results, energy updates and
 * hero or skin present responses, and OnDestroy removes them. UpdateContent is the shared refresh
 * path, used on show, on first arrival and after a batch fetch, while a single fetch removes just
 * one row. SNGMBoxData holds only a mail index, which SNGMBoxItemCtrl resolves when a row is set
 * up.
 */
using System.Collections.Generic;
using DataCenter;
using Moba;
using MobaResDBMeta;
using MOBAProtocol;
using UnityEngine;

public class SNGMBoxData : DynamicData
{
    /// <summary>
    /// An index into the SNG mail box as returned by GetMailIndex; the constructor always replaces
    /// the -1 default.
    /// </summary>
    public int MailIndex = -1;

    public SNGMBoxData(int index)
    {
        MailIndex = index;
    }
}

public class SNGMBoxContainerCtrl : BaseUI
{
    public UIDynamicScrollView DynamicScrollView;
    public UILabel MailNumLabel;
    public GameObject NotMailTipsLayer;
    public GameObject GetAllObj;
    public UILabel EnergyReceiveLabel;
    public UILabel EnergyReceiveDepictLabel;

    /// <summary>
    /// Energy cap read from base config entry 22; MailBoxPanelCtrl.OnShow compares received energy
    /// against it to choose its opening tab.
    /// </summary>
    public int MaxEnergySum;

    private void Awake()
    {
        // Awake runs before this component's Start, so the cap is set before any subscribed
        // handler formats the energy labels.
        BaseConfig gameData = JALBEREN.CoreEntry.dataMgr.GetGameData<BaseConfig>(22);
        MaxEnergySum = gameData.iValue;

        // 隐藏体力相关
        if (DataCenter.LoginDataCache.CheckFlag())
        {
            EnergyReceiveLabel.transform.parent.gameObject.SetActive(false);
            EnergyReceiveDepictLabel.gameObject.SetActive(false);
        }
    }

    private void Start()
    {
        UIEventListener.Get(GetAllObj).onClick = OnGetAll;

        // Each subscription has a RemoveListener with the same name and signature in OnDestroy.
        Messenger.AddListener("UI_FirstOpenSNGMailArrive", UpdateContentWhenMsg);
        Messenger.AddListener<bool, ROLE_MAIL_TYPE, bool>("UI_FetchMailAccesSucc", OnMsgFetchMailAccesSucc);
        Messenger.AddListener<int, ROLE_MAIL_TYPE>("UI_FetchSingleMailAccesSucc", OnMsgFetchSingleMailAccesSucc);
        Messenger.AddListener<uint>("UI_RecvFriendEnergyNumRes", UpdateFrinedEnergyNum);
        Messenger.AddListener("UI_PresentEnergyList", UpdatePresentEnergyStatusType);
        Messenger.AddListener<CSPresentHeroPresentRes>("SendPresentHeroSkinRes", UpdateReqireHeroskinMail);
        UpdateMailNum();
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener("UI_FirstOpenSNGMailArrive", UpdateContentWhenMsg);
        Messenger.RemoveListener<bool, ROLE_MAIL_TYPE, bool>("UI_FetchMailAccesSucc", OnMsgFetchMailAccesSucc);
        Messenger.RemoveListener<int, ROLE_MAIL_TYPE>("UI_FetchSingleMailAccesSucc", OnMsgFetchSingleMailAccesSucc);
        Messenger.RemoveListener<uint>("UI_RecvFriendEnergyNumRes", UpdateFrinedEnergyNum);
        Messenger.RemoveListener("UI_PresentEnergyList", UpdatePresentEnergyStatusType);
        Messenger.RemoveListener<CSPresentHeroPresentRes>("SendPresentHeroSkinRes", UpdateReqireHeroskinMail);

        // 删除已过期的体力邮件
        MailBoxDataCache.SNGMailBox.RemoveAllOverDead();
    }

    /// <summary>
    /// Shows energy as num/cap, so 40 with a cap of 100 gives "40/100", and formats tip string
    /// 11647 with the cap and 100. It then counts the SNG mails by template ID to decide the state
    /// of the collect-all button.
    /// </summary>
    private void UpdateFrinedEnergyNum(uint num)
    {
        EnergyReceiveLabel.text = StringMaker.StrFormat("{0}/{1}", num, MaxEnergySum);
        string tips = Moba.UIGlobalMethods.GetTipsPromptBoxString(11647);
        EnergyReceiveDepictLabel.text = StringMaker.StrFormat(tips, MaxEnergySum, 100);

        int mailCount = MailBoxDataCache.SNGMailBox.GetLen();

        int hasEnergyCount = 0;
        int noEnergyCount = 0;
        // Each list position is mapped to a mail index and then to mail data; a position whose
        // data is null is counted in neither total.
        for (int i = 0; i < mailCount; i++)
        {
            MailOneCS mailData;

            int index = MailBoxDataCache.SNGMailBox.GetMailIndex(i);
            mailData = MailBoxDataCache.SNGMailBox.GetMailOneCS(index);
            if (mailData != null)
            {
                if (mailData.dwTemplateId == 66
                    || mailData.dwTemplateId == 67)
                {
                    hasEnergyCount += 1;
                }
                else
                {
                    noEnergyCount += 1;
                }
            }
        }

        UIButton tBtn = (UIButton)GetAllObj.GetComponent(typeof(UIButton));
        // The button is greyed and disabled only when energy has reached the cap and no mail has
        // template ID 66 or 67. For example, num 100 with a cap of 100 and one such mail keeps it
        // enabled.
        if (num >= MaxEnergySum && hasEnergyCount == 0)
        {
            PauseEffect.MakeGray(GetAllObj, true);
            // 禁用交互
            if (tBtn != null)
            {
                tBtn.SetState(UIButtonColor.State.Disabled, true);
                tBtn.isEnabled = false;
            }
        }
        else
        {
            PauseEffect.MakeGray(GetAllObj, false);
            // 启用交互
            if (tBtn != null)
            {
                tBtn.SetState(UIButtonColor.State.Normal, true);
                tBtn.isEnabled = true;
            }
        }
    }
    
    /// <summary>
    /// Handler for "UI_PresentEnergyList"; it does nothing when there is no energy record.
    /// </summary>
    public void UpdatePresentEnergyStatusType()
    {
        PlayerPresentEnergy myPlayerPresentEnergy = OtherPlayersInfoMgr.GetMyPlayerPresentEnergy();
        if (myPlayerPresentEnergy != null)
        {
            UpdateFrinedEnergyNum(myPlayerPresentEnergy.EnergySum);
        }
    }

    private void OnGetAll(GameObject go)
    {
        // Collect-all sends a request only when SNG mail exists; an empty box shows tip string
        // 11178 instead.
        if (MailBoxDataCache.SNGMailBox.GetLen() > 0)
        {
            MailBoxDataCache.SendFetchAllReq(ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SNG);
        }
        else
        {
            TipsMgr.ShowSysTips(JALBEREN.CoreEntry.dataMgr.GetString(11178));
        }
        
    }

    // 领取该类型邮件奖励成功
    private void OnMsgFetchMailAccesSucc(bool msgFlag, ROLE_MAIL_TYPE mailType, bool showTipsMgr)
    {
        // Batch fetch results for other mail types are ignored. For SNG the whole list is
        // refreshed through UpdateContent, and tip 11182 appears only when the sender asks for it.
        if (mailType == ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SNG)
        {
            if (showTipsMgr)
            {
                TipsMgr.ShowSysTips(JALBEREN.CoreEntry.dataMgr.GetString(11182));
            }            
            UpdateContent();
        }
        
    }

    // 单封邮件收取成功
    private void OnMsgFetchSingleMailAccesSucc(int index, ROLE_MAIL_TYPE mailType)
    {
        if (mailType == ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SNG)
        {
            // Removes only the first row whose mail index matches. If nothing matches or there is
            // no list, only the count label is refreshed.
            var dataList = DynamicScrollView.DataList;
            if (dataList != null)
            {
                for (var i = 0; i < dataList.Count; i++)
                {
                    var data = dataList[i] as SNGMBoxData;
                    if (data.MailIndex == index)
                    {
                        DynamicScrollView.Remove(i);
                        break;
                    }
                }
            }
            UpdateMailNum();
        }
    }

    public override void OnShow(object param = null)
    {
        base.OnShow(param);
        UpdateContent();
    }

    /// <summary>
    /// Row callback passed to DynamicScrollView.Init. The item widget must carry an
    /// SNGMBoxItemCtrl, which draws the mail from its index.
    /// </summary>
    private void OnInitItem(DynamicItem ItemObject, DynamicData data)
    {
        if (ItemObject != null && ItemObject.Widget != null)
        {
            SNGMBoxItemCtrl script = ItemObject.Widget.gameObject.GetComponent<SNGMBoxItemCtrl>();
            var sngMailData = data as SNGMBoxData;
            script.ShowItem(sngMailData.MailIndex);
        }
    }

    private void UpdateContent()
    {
        UpdateMailNum();

        var _energySum = OtherPlayersInfoMgr.GetMyPlayerPresentEnergy();
        if (_energySum != null)
        {
            UpdateFrinedEnergyNum(_energySum.EnergySum);
        }

        // An empty box clears all rows, shows the no-mail layer and returns before any list is
        // built.
        if (MailBoxDataCache.SNGMailBox.GetLen() <= 0)
        {
            DynamicScrollView.RemoveAll(true, true);
            NotMailTipsLayer.SetActive(true);
            return;
        }

        // Rows are cleared before they are filled again. With no data list, a new one is built in
        // cache order and passed to Init with OnInitItem; otherwise only mail indices not already
        // in the list are appended, so none is added twice.
        DynamicScrollView.RemoveAll(true, true);

        NotMailTipsLayer.SetActive(false);

        var dataList = DynamicScrollView.DataList;
        if (dataList == null)
        {
            dataList = new List<DynamicData>();
            var mailCount = MailBoxDataCache.SNGMailBox.GetLen();
            for (var i = 0; i < mailCount; i++)
            {
                dataList.Add(new SNGMBoxData(MailBoxDataCache.SNGMailBox.GetMailIndex(i)));
            }
            DynamicScrollView.Init(dataList, OnInitItem);
        }
        else
        {
            var mailCount = MailBoxDataCache.SNGMailBox.GetLen();
            for (var i = 0; i < mailCount; i++)
            {
                bool flag = false;
                var count = dataList.Count;
                var index = MailBoxDataCache.SNGMailBox.GetMailIndex(i);
                for (var j = 0; j < count; j++)
                {
                    var data = dataList[j] as SNGMBoxData;
                    if (data != null && data.MailIndex == index)
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    dataList.Add(new SNGMBoxData(index));
                }
            }
        }
    }

    private void UpdateMailNum()
    {
        // At 100 or more mails the count turns red, and below that it uses RGB 18, 133, 220 out of
        // 255; 37 mails show "37/100" in that colour.
        if (MailBoxDataCache.SNGMailBox.GetLen() >= 100)
        {
            MailNumLabel.color = new Color(1f, 0f, 0f);
        }
        else
        {
            MailNumLabel.color = new Color(18f / 255, 133f / 255, 220f / 255);
        }
        MailNumLabel.text = MailBoxDataCache.SNGMailBox.GetLen() + "/" + 100;
    }

    private void UpdateContentWhenMsg()
    {
        UpdateContent();
    }

    /// <summary>
    /// Handles a hero or skin present response. It checks each SNG mail with template ID 66, more
    /// than three parameters and a sender equal to the response's receiver, then reads the last
    /// three parameters as drop type, ID and skin ID. Each value keeps its default unless that
    /// parameter's bType is 0.
    /// </summary>
    private void UpdateReqireHeroskinMail(CSPresentHeroPresentRes resData)
    {
        int mailCount = MailBoxDataCache.SNGMailBox.GetLen();

        for (int i = 0; i < mailCount; ++i)
        {
            int index = MailBoxDataCache.SNGMailBox.GetMailIndex(i);
            var mailData = MailBoxDataCache.SNGMailBox.GetMailOneCS(index);
            if (mailData != null
                && mailData.dwTemplateId == 66
                && mailData.stParamList.bListNum > 3)
            {
                if (mailData.ullSenderRoleID != resData.ullReceiverID)
                {
                    continue;
                }

                uint id = 0;
                uint heroSkinId = 0;
                MOBAProtocol.MainlandDropType type = MOBAProtocol.MainlandDropType.MainlandDropType_InValid;
                // With bListNum 5, parameters 2, 3 and 4 supply the type, the ID and the skin ID.
                if (mailData.stParamList.astParam[mailData.stParamList.bListNum - 3].bType == 0)
                {
                    type = (MOBAProtocol.MainlandDropType)mailData.stParamList.astParam[mailData.stParamList.bListNum - 3].stData.iIParam;
                }

                if (mailData.stParamList.astParam[mailData.stParamList.bListNum - 2].bType == 0)
                {
                    id = (uint)mailData.stParamList.astParam[mailData.stParamList.bListNum - 2].stData.iIParam;
                }

                if (mailData.stParamList.astParam[mailData.stParamList.bListNum - 1].bType == 0)
                {
                    heroSkinId = (uint)mailData.stParamList.astParam[mailData.stParamList.bListNum - 1].stData.iIParam;
                }

                // A fetch request for that mail's attachment goes out when the response and the
                // mail both name the hero drop type with the same hero ID, or both name the skin
                // drop type with the mail's ID equal to the skin's dwID.
                if ((resData.stPresentInfo.bDropType == (byte)MOBAProtocol.MainlandDropType.MainlandDropType_Hero && type == MOBAProtocol.MainlandDropType.MainlandDropType_Hero))
                {
                    if (id == resData.stPresentInfo.stData.stHero.wHeroID)
                    {
                        MailBoxContentShow _mailBox = new MailBoxContentShow(index, ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SNG);
                        DataCenter.MailBoxDataCache.SendGetCurrMailAcceCSReq(_mailBox);
                    }
                } 
                else if (resData.stPresentInfo.bDropType == (byte)MOBAProtocol.MainlandDropType.MainlandDropType_Skin && type == MOBAProtocol.MainlandDropType.MainlandDropType_Skin)
                {
                    if (id == resData.stPresentInfo.stData.stHeroSkin.dwID)
                    {
                        MailBoxContentShow _mailBox = new MailBoxContentShow(index, ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SNG);
                        DataCenter.MailBoxDataCache.SendGetCurrMailAcceCSReq(_mailBox);
                    }
                }
            }
        }
    }
}
