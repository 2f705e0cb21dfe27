/*
 * Builds the target text for an activity that requires playing a specific hero, parsed from nine
 * integer parameters. When the unfinished button is pressed, it sends the player to the matching
 * battle entry. UpdateItem keeps the parsed values in fields that OnUnFinishActivity reads later,
 * so routing follows the last data shown.
 */
using System;
using Moba;
using UnityEngine;
using JALBEREN;
using MOBAProtocol;

/// <summary>
/// 活动类型项 活动详情
/// </summary>
public class AssignHeroActivityItemCtrl : ActivityItemCtrl {
	private int heroId;
	private int winRequired;
	private CountType countType;
	private int playType;
	private int matchType;
	private int mapID;
	private int rounds;
	private int assistNum;
	private int killNum;

	public override void UpdateItem (ActivityItem itemData) {
		// With fewer than nine parameters it logs and returns before base.UpdateItem, so the item
		// keeps what it showed before.
		if (itemData.paramList.Count < 9) {
			LOGHelper.Log ("[AssignHeroActivityItemCtrl] Param is ", itemData.paramList.Count.ToString (), " less than 9");
			return;
		}
		// Parameter order: 0 match type, 1 play type, 2 hero ID, 3 count type, 4 win flag, 5
		// rounds, 6 kills, 7 assists, 8 map ID.
		matchType = itemData.paramList[0];
		playType = itemData.paramList[1];
		heroId = itemData.paramList[2];
		countType = (CountType)itemData.paramList[3];
		winRequired = itemData.paramList[4];
		rounds = itemData.paramList[5];
		killNum = itemData.paramList[6];
		assistNum = itemData.paramList[7];
		mapID = itemData.paramList[8];
		// A single-count activity is forced to one round, so it never takes the rounds == 0 branch
		// below.
		if (countType == CountType.single) {
			rounds = 1; //单次的其实就是1次
		}

		string strLimit = string.Empty;
		if (winRequired == 1) {
			strLimit = Localization.Get ("，并取得胜利");
		}
		string strPVPType = MobaGameType.GetPvpTypeName (playType, matchType, mapID);
		//任意模式
		if (playType == 14) {
			strPVPType = Localization.Get ("任意模式");
		}
		string heroName = HeroCache.GetHeroName (heroId);
		// With zero rounds the text uses kills, else assists, else plain participation. With
		// rounds set, accumulate shows the round count; otherwise it shows kills, assists or
		// participation with the round count. Example: countType single and killNum 3 give rounds
		// 1 and the kill text for 1 round.
		if (rounds == 0) {
			if (killNum != 0) {
				this.targetLb.text = string.Format (Localization.Get ("使用{0}，在{1}中击杀{2}人{3}"), heroName, strPVPType, killNum, strLimit);
			}
			else if (assistNum != 0) {
				this.targetLb.text = string.Format (Localization.Get ("使用{0}，在{1}中助攻{2}次{3}"), heroName, strPVPType, assistNum, strLimit);
			}
			else {
				this.targetLb.text = string.Format (Localization.Get ("使用{0}，参与{1}{2}"), heroName, strPVPType, strLimit);
			}
		} else {
			if (this.countType == CountType.accumulate) {
				this.targetLb.text = string.Format (Localization.Get ("使用{0}，参与{1}{2}场{3}"), heroName, strPVPType, rounds, strLimit);
			} 
			else {
				if (killNum != 0) {
					this.targetLb.text = string.Format (Localization.Get ("使用{0}，在{1}场{2}中击杀{3}人{4}"), heroName, rounds, strPVPType, killNum, strLimit);
				}
				else if (assistNum != 0) {
					this.targetLb.text = string.Format (Localization.Get ("使用{0}，在{1}场{2}中助攻{3}次{4}"), heroName, rounds, strPVPType, assistNum, strLimit);
				}
				else {
					this.targetLb.text = string.Format (Localization.Get ("使用{0}，参与{1}{2}场{3}"), heroName, strPVPType, rounds, strLimit);
				}
			}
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
		// Returns after the base handling when fewer than three parameters exist; otherwise it
		// closes the activity panel and exits the current entry before opening the new one.
		if (mItemData.paramList.Count < 3) {
			return;
		}
		CoreEntry.uiMgr.DisableInterface ("ActivityPanel", false);
		UIEntryMgr.Instance.Exit (true);
		// matchType 1 or 4 opens the qualifying entry; any other value opens the PVP battle entry.
		if (matchType == 1 || matchType == 4) {
			UIEntryMgr.Instance.Entry (UIEntryFun.QUALIFYING_ENTRY, null); //跳转排位赛
		} else {
			UIEntryMgr.Instance.Entry (UIEntryFun.PVP_BATTLE_ENTRY, null); //跳转PVP
		}
	}
}
