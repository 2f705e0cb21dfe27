/*
 * Drives the first-login screen, which shows name entry first. When the name-change success event
 * arrives, it either records guide step 13 and shows the player-type picker, or, with guides
 * disabled, closes the login panel and broadcasts the login message.
 */
using UnityEngine;
using JALBEREN;
using Moba;
using MobaResDBMeta;

/// <summary>
/// 新手选人界面
/// </summary>
public class NewPlayerCtrl : BaseUI
{
    public LoginModifyNamePanelCtrl ModifyNameCtrl;
    public NewPlayerTypeCtrl PlayerTypeCtrl;
    public GameObject XiaoShiMei;

    private void Awake()
    {
        // Subscribes in Awake and unsubscribes in OnDestroy, so the callback is never invoked on a
        // destroyed object.
        Messenger.AddListener("Event_LoginModifyNamSucc", OnLoginModifyNamSucc);
    }

    private void Start()
    {
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener("Event_LoginModifyNamSucc", OnLoginModifyNamSucc);
    }

    public override void OnShow(object param = null)
    {
        base.OnShow(param);
        // Stops background music and resets to the name step each time the screen is shown.
        CoreEntry.bgmMgr.StopBGM();
        ModifyNameCtrl.gameObject.SetActive(true);
        PlayerTypeCtrl.gameObject.SetActive(false);
    }

    private void OnLoginModifyNamSucc()
    {
        ModifyNameCtrl.gameObject.SetActive(false);
        if (!SysGuiderMgr.IsGuideDisabled)
        {
            SysGuiderMgr.RecordGuiderStep(GUIDER_TYPE.GUIDER_TYPE_SYSTEM, 13, 1);
            PlayerTypeCtrl.gameObject.SetActive(true);
        }
        else
        {
            UIManager.Instance.DisableInterface("LoginModifyNamePanel");
            Messenger.Broadcast<bool>("UIEvent_Login_loginMsg", true);
        }
    }
}
