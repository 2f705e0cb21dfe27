/*
 * Shows a purchase-return activity. The first three parameters (ID, count, award type) build the
 * return reward shown in buyItem. The target text lists the start and end dates, the target amount
 * and the reward name. The unfinished button jumps to the entry given by GetGotoEntry.
 */
using System;
using UnityEngine;
using JALBEREN;
using MOBAProtocol;
using Moba;

/// <summary>
/// 活动类型项 活动详情
/// </summary>
public class BuyReturnActivityItemCtrl : ActivityItemCtrl {
	public BaseItemCtrl buyItem;
	public override void UpdateItem (ActivityItem itemData) {
		if (itemData.paramList.Count < 3) {
			LOGHelper.Log ("[BuyReturnActivityItemCtrl] Param is ", itemData.paramList.Count.ToString (), " less than 2");
			return;
		}
		uint iD = (uint)itemData.paramList[0];
		uint count = (uint)itemData.paramList[1];
		MobaResDBMeta.AwardType type = (MobaResDBMeta.AwardType)itemData.paramList[2];
		CommAwardInfo doubleReturnItem = CommAwardInfo.ConvertTableDataToLocalData (iD, type, count);
		buyItem.UpdateItemByCommAwardInfo (doubleReturnItem);
		buyItem.ShowTip = true;
		string packgeStr = string.Empty;
		// Item-type rewards add extra package wording to the text; other reward types leave it
		// empty.
		if (doubleReturnItem.itemType == (MobaResDBMeta.AwardType)AwardTypeExt.ITEM) {
			packgeStr = Localization.Get ("Text_BuyReturnActivityItemCtrl_1");
		}
		this.targetLb.text = string.Format (Localization.Get ("Text_BuyReturnActivityItemCtrl_2"), itemData.startTime.Month, itemData.startTime.Day, itemData.endTime.Month, itemData.endTime.Day, itemData.GetTargetAmount (), doubleReturnItem.awardName, packgeStr);
		base.UpdateItem (itemData);
	}

	public override void UpdateProgress () {
		base.UpdateProgress ();
	}

	protected override void OnGetActivityAwards (GameObject go) {
		base.OnGetActivityAwards (go);
	}

	protected override void OnUnFinishActivity (GameObject go) {
		base.OnUnFinishActivity (go);
		object param = null;
		UIEntryFun exitNum = mItemData.GetGotoEntry (ref param);
		// ENTRY_FUN_MAX means no destination, so nothing happens. Otherwise the panel is disabled,
		// blur starts and the entry manager hides before entering the destination with its
		// parameter.
		if (exitNum != UIEntryFun.ENTRY_FUN_MAX) {
			CoreEntry.uiMgr.DisableInterface ("ActivityPanel", false);
			Messenger.Broadcast ("UI_StartBlur");
			UIEntryMgr.Instance.Hide ();
			UIEntryMgr.Instance.Entry (exitNum, param);
		}
	}
}
