/*
 * Hosts the mail box tabs, where each tab object's position in ToggleListObj picks one container:
 * SNG, system, league or present. OnShow chooses the opening tab from the mail data cache.
 * OnClickChangePage adds the selection effect and ignores clicks on the current tab; otherwise
 * ShowPage syncs every UIToggle and shows the matching container. When the show animation
 * finishes, the current tab's scroll panel is rebuilt and force-rendered once a second for three
 * ticks.
 */
using UnityEngine;

public class MailBoxPanelCtrl : BaseUI
{
    public GameObject[] ToggleListObj = new GameObject[3];

    public SysMBoxContainerCtrl SysMailCtrl;
    public SNGMBoxContainerCtrl SNGmailCtrl;
    public SysMBoxContainerCtrl LeagueMailCtrl;
    public SysMBoxContainerCtrl PresentMailCtrl;

    /// <summary>
    /// Number of RepeatDrawCall ticks left; OnShowFinish sets it and each tick decrements it.
    /// </summary>
    private int count;
    /// <summary>
    /// The tab object last chosen. It is compared by reference both to find the panel to redraw and
    /// to skip switching to the page already shown.
    /// </summary>
    private GameObject currentShowPanel;

    public void Awake()
    {
        for (int i = 0; i < ToggleListObj.Length; i++)
        {
            UIEventListener.Get(ToggleListObj[i]).onClick = OnClickChangePage;
        }
    }

    private void Start()
    {

    }

    private void OnDestroy()
    {

    }

    /// <summary>
    /// Finds the scroll panel of the container whose tab is current; when no tab matches, no redraw
    /// happens.
    /// </summary>
    private void ForceDrawCall()
    {
        UIPanel scrollView = null;
        if (currentShowPanel == ToggleListObj[0])
            scrollView = SNGmailCtrl.DynamicScrollView.ScrollView.panel;
        else if (currentShowPanel == ToggleListObj[1])
            scrollView = SysMailCtrl.DynamicScrollView.ScrollView.panel;
        else if (currentShowPanel == ToggleListObj[2])
            scrollView = LeagueMailCtrl.DynamicScrollView.ScrollView.panel;
        else if (currentShowPanel == ToggleListObj[3])
            scrollView = PresentMailCtrl.DynamicScrollView.ScrollView.panel;

        if (scrollView != null)
        {
            scrollView.RebuildAllDrawCalls();
            scrollView.ForceRender(true);
        }

    }

    /// <summary>
    /// Each tick redraws and then decrements count. With count set to 3 and a one-second interval,
    /// ticks run at 0, 1 and 2 seconds, and the third tick cancels the repeat.
    /// </summary>
    private void RepeatDrawCall()
    {
        ForceDrawCall();
        count--;
        if (count <= 0)
        {
            CancelInvoke("RepeatDrawCall");
        }
    }

    private void OnShowFinish()
    {
        count = 3;
        InvokeRepeating("RepeatDrawCall", 0, 1);
    }

    public override void OnShow(object param = null)
    {
        // OnShowFinish is registered as the animation-finished callback, so the timed redraw
        // starts only once showing completes.
        SetAnimFinishing(OnShowFinish);
        base.OnShow(param);

        var _energySum = DataCenter.OtherPlayersInfoMgr.GetMyPlayerPresentEnergy();
        // The SNG tab opens when there is SNG mail and received energy is below the cap, or when
        // none of the system, league and present types can be batch-deleted. Otherwise the system
        // tab wins, then league, and the present tab is the fallback.
        if ((DataCenter.MailBoxDataCache.GetMailLen(MOBAProtocol.ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SNG) > 0 && _energySum.EnergySum < SNGmailCtrl.MaxEnergySum) 
            ||( !DataCenter.MailBoxDataCache.CanSysMailsBatchDel(MOBAProtocol.ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SYS) 
            && !DataCenter.MailBoxDataCache.CanSysMailsBatchDel(MOBAProtocol.ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_LEAGUE) 
            && !DataCenter.MailBoxDataCache.CanSysMailsBatchDel(MOBAProtocol.ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_REQUEST_PRESENT)))
        {
            OnClickChangePage(ToggleListObj[0]);
        }
        else if (DataCenter.MailBoxDataCache.CanSysMailsBatchDel(MOBAProtocol.ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SYS))
        {
            OnClickChangePage(ToggleListObj[1]);
        }
        else if (DataCenter.MailBoxDataCache.CanSysMailsBatchDel(MOBAProtocol.ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_LEAGUE))
        {
            OnClickChangePage(ToggleListObj[2]);
        }
        else
        {
            OnClickChangePage(ToggleListObj[3]);
        }
    }

    public override void OnHide(bool isDestroy = false)
    {
        // Unregistering the callback stops a later animation end from starting redraws while the
        // panel is hidden.
        RemoveAnimFinishing(OnShowFinish);

        CancelInvoke("ForceDrawCall");

        base.OnHide(isDestroy);
    }

    // Toggle
    private void OnClickChangePage(GameObject go)
    {
        // The selection effect goes under the tab's label once, checked by effect path, and is
        // added even when the current tab is clicked again.
        if (!UIPlayFX.IsFxExist(go.transform, "moba/Prefabs/UI/FxEffects/FX_tab_selected"))
        {
            UILabel tLable = go.GetComponentInChildren<UILabel>();
            if (tLable != null)
            {
                UIPlayFX.OnShowBaseLocPos(tLable.gameObject, "moba/Prefabs/UI/FxEffects/FX_tab_selected", Vector3.zero);
            }
        }

        // A click on the tab already shown stops here, so its container is not shown again.
        if (go == currentShowPanel)
            return;
        currentShowPanel = go;
        ShowPage(go);
    }

    private void ShowPage(GameObject go)
    {
        for (int i = 0; i < ToggleListObj.Length; i++)
        {
            // Every UIToggle on every tab is set, so the clicked tab reads true and all the other
            // tabs read false.
            UIToggle[] arrypToggle = ToggleListObj[i].GetComponents<UIToggle>();
            foreach (UIToggle pToggle in arrypToggle)
            {
                pToggle.value = ToggleListObj[i] == go;
            }
        }

        if (go == ToggleListObj[0])
        {
            // The SNG red dot entry is refreshed from the cached SNG mail box before its container
            // is shown.
            RedDotCustomDataCache.SetRedDotData(Moba.RedDotCustomType.eRedDotCustomType_SNGMail, DataCenter.MailBoxDataCache.SNGMailBox.ShowSNGRedDot());
            SNGmailCtrl.OnShow();
        }
        else if (go == ToggleListObj[1])
        {
            SysMailCtrl.OnShow();
        }
        else if (go == ToggleListObj[2])
        {
            LeagueMailCtrl.OnShow();
        }
        else if (go == ToggleListObj[3])
        {
            PresentMailCtrl.OnShow();
        }

        // Redraws once right after the switch, separate from the timed redraw ticks.
        ForceDrawCall();
    }
}
