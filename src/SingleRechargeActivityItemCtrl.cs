/*
 * Shows a single-recharge activity. Its label gives the start and end month, day, hour and minute
 * plus the required diamond amount. Its unfinished button jumps to the item's goto entry.
 */
using System;
using Moba;
using UnityEngine;
using JALBEREN;
using MOBAProtocol;

/// <summary>
/// 活动类型项
/// </summary>
public class SingleRechargeActivityItemCtrl : ActivityItemCtrl
{
    public override void UpdateItem(ActivityItem itemData)
    {
        // With no parameters it logs and returns before base.UpdateItem, leaving the label
        // unchanged.
        if(itemData.paramList.Count < 1) //目前1个参数，废弃了最大兑换数量
        {
            LOGHelper.Log("[SingleRechargeActivityItemCtrl] Param is ", itemData.paramList.Count.ToString(), " less than 7");
            return;
        }
        this.targetLb.text = string.Format(Localization.Get("{0}月{1}日{2}:{3}-{4}月{5}日{6}:{7} 单笔充值{8}钻石"), 
                                            itemData.startTime.Month, itemData.startTime.Day, itemData.startTime.Hour, itemData.startTime.Minute, 
                                            itemData.endTime.Month, itemData.endTime.Day, itemData.endTime.Hour, itemData.endTime.Minute,
                                            itemData.GetTargetAmount());
        base.UpdateItem(itemData);
    }
    public override void UpdateProgress()
    {
        base.UpdateProgress();
    }

	protected override void OnGetActivityAwards(UnityEngine.GameObject go)
	{
		base.OnGetActivityAwards(go);
	}

	protected override void OnUnFinishActivity(UnityEngine.GameObject go)
	{
		base.OnUnFinishActivity(go);
        object param = null;
        UIEntryFun exitNum = mItemData.GetGotoEntry(ref param);
        // ENTRY_FUN_MAX means no destination. Otherwise the panel is disabled, blur starts and the
        // entry manager hides before entering the destination with param.
        if (exitNum != UIEntryFun.ENTRY_FUN_MAX)
        {
            CoreEntry.uiMgr.DisableInterface("ActivityPanel", false);
            Messenger.Broadcast("UI_StartBlur");
            UIEntryMgr.Instance.Hide();
            UIEntryMgr.Instance.Entry(exitNum, param);
        }
	}
}
