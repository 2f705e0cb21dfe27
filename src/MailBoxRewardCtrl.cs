/*
 * Shows a reward popup for one mail attachment. OnShow starts the background blur, reads the
 * AcceWareOneCS passed as its parameter, chooses between the two-button and the single-button
 * layout, and fills the item view with the attachment's ID, drop type and amount plus a highlight
 * effect. All three buttons close the "UI_SysMailRewardTips" interface, and the share button first
 * shows a tip string.
 */
using MOBAProtocol;
using UnityEngine;

public class MailBoxRewardCtrl : BaseUI
{
    public GameObject BothBtnObj;
    public GameObject SingleBtnObj;
    public GameObject SNGConfirmObj;
    public GameObject SNGShareObj;
    public GameObject SysConfirmObj;

    public BaseItemCtrl baseItemCtrl;

    private AcceWareOneCS wareOne;

    private void Start()
    {
        UIEventListener.Get(SysConfirmObj).onClick = OnSysConfirm;
        UIEventListener.Get(SNGConfirmObj).onClick = OnSNGConfirm;
        UIEventListener.Get(SNGShareObj).onClick = OnSNGShare;
    }

    public override void OnShow(object param = null)
    {
        base.OnShow(param);

        Messenger.Broadcast("UI_StartBlur");
        // The parameter must be an AcceWareOneCS, because the cast throws for any other type. Only
        // ware type 1 with ware ID 2 gets the single-button layout.
        wareOne = (AcceWareOneCS)param;
        if (wareOne.bWareType == 1 && wareOne.dwWareID == 2)
        {
            BothBtnObj.SetActive(false);
            SingleBtnObj.SetActive(true);
        }
        else
        {
            BothBtnObj.SetActive(true);
            SingleBtnObj.SetActive(false);
        }

        baseItemCtrl.UpdateItemByNetData(wareOne.dwWareID, (MOBAProtocol.MainlandDropType)wareOne.bWareType, wareOne.dwWareNum);
        UIPlayFX.OnShowBaseLocPos(baseItemCtrl.gameObject, "moba/Prefabs/UI/FXEffects/FX_youxianglingqu", Vector3.zero);
    }

    private void OnSysConfirm(GameObject go)
    {
        JALBEREN.UIManager.Instance.DisableInterface("UI_SysMailRewardTips", false);
    }

    private void OnSNGConfirm(GameObject go)
    {
        JALBEREN.UIManager.Instance.DisableInterface("UI_SysMailRewardTips", false);
    }

    private void OnSNGShare(GameObject go)
    {
        TipsMgr.ShowSysTips(JALBEREN.CoreEntry.dataMgr.GetString(11176));

        JALBEREN.UIManager.Instance.DisableInterface("UI_SysMailRewardTips", false);
    }
}
