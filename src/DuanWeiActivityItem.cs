/*
 * Shows a rank target: the target amount is looked up as a rank through
 * BattleServerLogicCtrl.GetCurRankDesc and the rank's name goes into the label. Everything else is
 * left to ActivityItemCtrl.
 */
using Moba;
using UnityEngine;
using JALBEREN;
using MOBAProtocol;
using MobaResDBMeta;

/// <summary>
/// 活动类型项 活动详情
/// </summary>
public class DuanWeiActivityItem : ActivityItemCtrl {
    private int targetConsume;
    private int myConsume;

    public override void UpdateItem(ActivityItem itemData)
    {
        PVPRankDesc rankDesc = BattleServerLogicCtrl.GetCurRankDesc(itemData.GetTargetAmount());
       	// When no rank matches, the label is cleared rather than left with earlier text.
       	if (rankDesc != null) {
            targetLb.text = string.Format(Localization.Get("达到{0}"), GameDataMgr.GetDBString(rankDesc.szRankName, false));
        }
        else
        {
            targetLb.text = string.Empty;
        }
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
	}
}
