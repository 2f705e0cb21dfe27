/*
 * Shows an invite-friends target whose count is GetTargetAmount; progress, claiming and the
 * unfinished button are left unchanged from ActivityItemCtrl.
 */
using Moba;
using UnityEngine;
using JALBEREN;
using MOBAProtocol;

/// <summary>
/// 活动类型项 活动详情
/// </summary>
public class InviteFriendActivityItemCtrl : ActivityItemCtrl {
    private int targetConsume;
    private int myConsume;
    public override void UpdateItem(ActivityItem itemData)
    {
        
        this.targetLb.text = string.Format(Localization.Get("邀请{0}个好友"), itemData.GetTargetAmount().ToString());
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
