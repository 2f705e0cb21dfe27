/*
 * Shows a cumulative diamond recharge target using GetTargetAmount; progress, claiming and the
 * unfinished button all go through ActivityItemCtrl unchanged.
 */
using Moba;
using UnityEngine;
using JALBEREN;
using MOBAProtocol;

/// <summary>
/// 活动类型项 活动详情
/// </summary>
public class RechargeActivityItemCtrl : ActivityItemCtrl {
	public override void UpdateItem (ActivityItem itemData) {
		this.targetLb.text = string.Format (Localization.Get ("累计充值{0}钻"), itemData.GetTargetAmount().ToString ());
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
