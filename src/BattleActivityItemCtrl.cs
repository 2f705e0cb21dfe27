/*
 * Builds the target text for a play-some-battles activity from seven integer parameters. When the
 * unfinished button is pressed, it leaves the activity panel for the qualifying or PVP entry
 * chosen by the stored match type. The fields are protected so subclasses can read the parsed
 * values.
 */
using System;
using Moba;
using UnityEngine;
using JALBEREN;
using MOBAProtocol;

/// <summary>
/// 活动类型项 活动详情
/// </summary>
public class BattleActivityItemCtrl : ActivityItemCtrl {
	protected int requireBattleCount;
	protected int myBattleCount;
	protected int winRequired;
	protected int playType;
	protected int matchType;
	protected int mapID;
	protected int team;

	public override void UpdateItem (ActivityItem itemData) {
		// With fewer than seven parameters it logs and returns without calling base.UpdateItem.
		if (itemData.paramList.Count < 7) {
			LOGHelper.Log ("[BattleActivityItemCtrl] Param is ", itemData.paramList.Count.ToString (), " less than 7");
			return;
		}
		// Layout: 1 win flag, 2 play type, 3 required count, 4 team flag, 5 match type, 6 map ID;
		// index 0 is not read here.
		requireBattleCount = itemData.paramList[3];
		myBattleCount = itemData.iCount;
		winRequired = itemData.paramList[1];
		playType = itemData.paramList[2];
		matchType = itemData.paramList[5];
		mapID = itemData.paramList[6];
		team = itemData.paramList[4];
		string strPVPType = MobaGameType.GetPvpTypeName (playType, matchType, mapID);
		//任意模式
		if (playType == 14) {
			strPVPType = Localization.Get ("任意模式（人机除外）");
		}
		string strLimit = string.Empty;
		if (winRequired == 1) {
			strLimit = Localization.Get ("，并取得胜利");
		}
		string strTeam = string.Empty;
		if (team == 1) {
			strTeam = Localization.Get ("组队");
		}
		// The shown count comes from GetTargetAmount, not requireBattleCount; team 1 adds the team
		// prefix and winRequired 1 appends the win clause.
		targetLb.text = string.Format (Localization.Get ("{0}参与{1}{2}场{3}"), strTeam, strPVPType, itemData.GetTargetAmount (), strLimit);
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
		if (mItemData.paramList.Count < 3) {
			return;
		}
		CoreEntry.uiMgr.DisableInterface ("ActivityPanel", false);
		UIEntryMgr.Instance.Exit (true);
		if (matchType == 1 || matchType == 4) {
			UIEntryMgr.Instance.Entry (UIEntryFun.QUALIFYING_ENTRY, null); //跳转排位赛
		} else {
			UIEntryMgr.Instance.Entry (UIEntryFun.PVP_BATTLE_ENTRY, null); //跳转PVP
		}

	}
}
