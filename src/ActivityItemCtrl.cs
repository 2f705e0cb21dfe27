using System;
using UnityEngine;

/// <summary>
/// Base of an activity's row: the goal label the row type fills, the progress towards the
/// target, and the unfinished and get-awards buttons.
/// </summary>
public class ActivityItemCtrl : MonoBehaviour
{
	public UILabel targetLb;
	public UILabel progressLb;
	public UIGrid awardListGrid;
	public GameObject unFinishedObj;
	public GameObject getAwardObj;
	public GameObject gotObj;
	protected ActivityItem mItemData;

	void Awake()
	{
		if (unFinishedObj != null)
		{
			UIEventListener.Get(unFinishedObj).onClick = OnUnFinishActivity;
		}
		if (getAwardObj != null)
		{
			UIEventListener.Get(getAwardObj).onClick = OnGetActivityAwards;
		}
	}

	public virtual void UpdateItem(ActivityItem itemData)
	{
		mItemData = itemData;
		UpdateState();
	}

	public virtual void UpdateProgress()
	{
		UpdateState();
	}

	// The count shown stops at the target; a reached target offers its awards until they are got.
	protected virtual void UpdateState()
	{
		int target = mItemData.GetTargetAmount();
		bool finished = mItemData.iCount >= target;
		if (progressLb != null)
		{
			progressLb.text = Math.Min(mItemData.iCount, target) + "/" + target;
		}
		if (unFinishedObj != null)
		{
			unFinishedObj.SetActive(!finished);
		}
		if (getAwardObj != null)
		{
			getAwardObj.SetActive(finished && !mItemData.bAwardGot);
		}
		if (gotObj != null)
		{
			gotObj.SetActive(finished && mItemData.bAwardGot);
		}
	}

	protected virtual void OnGetActivityAwards(GameObject go)
	{
		Messenger.Broadcast<ActivityItem>("UIEvent_Get_Activity_Awards", mItemData);
	}

	protected virtual void OnUnFinishActivity(GameObject go)
	{
		LOGHelper.Log("[ActivityItemCtrl] unfinished ", mItemData.ActID);
	}
}
