/*
 * Keeps the list of activities the server runs and maps red dot types to activity types. Init has
 * to run before sign-in completes, because the list request is sent only from the "AfterLogin"
 * handler. Each list reply rebuilds Activities and then broadcasts "Event_ActivityListComplete".
 * The type lookups filter that list, and the two red dot lookups read RedDotActTypes in both
 * directions. GoodsExchange sends a request whose reply updates BagCache counts before a UI
 * broadcast.
 */
using System.Collections.Generic;
using JALBEREN;
using MobaResDBMeta;
using MOBAProtocol;
using UnityEngine;

/// <summary>
/// The activities the server runs, by type, and the red dot each activity type shows.
/// </summary>
public class ActivityInfo
{
	/// <summary>
	/// Empty until the first list reply. After that, each successful reply replaces its contents.
	/// </summary>
	public List<ActivityItem> Activities = new List<ActivityItem>();
	/// <summary>
	/// Each red dot type maps to one activity type. The reverse lookup scans the values and takes
	/// the first match.
	/// </summary>
	public Dictionary<RedDotType, IdipActType> RedDotActTypes = new Dictionary<RedDotType, IdipActType>
	{
		{ RedDotType.RedDotType_ActRecharge, IdipActType.IdipActType_Recharge },
		{ RedDotType.RedDotType_ActConsume, IdipActType.IdipActType_Consume },
		{ RedDotType.RedDotType_ActBattle, IdipActType.IdipActType_Battle },
		{ RedDotType.RedDotType_ActAssignHero, IdipActType.IdipActType_AssignHero },
		{ RedDotType.RedDotType_ActBuyReturn, IdipActType.IdipActType_BuyReturn },
		{ RedDotType.RedDotType_ActDuanWei, IdipActType.IdipActType_DuanWei },
		{ RedDotType.RedDotType_ActGoodsExchange, IdipActType.IdipActType_GoodsExchange },
		{ RedDotType.RedDotType_ActInviteFriend, IdipActType.IdipActType_InviteFriend },
		{ RedDotType.RedDotType_ActSingleRecharge, IdipActType.IdipActType_SingleRecharge },
	};

	public void Init()
	{
		NetMsgReponse.Listener(CSMsgID.CS_MSGID_GOODS_EXCHANGE_RES, OnGoodsExchangeRes);
		NetMsgReponse.Listener(CSMsgID.CS_MSGID_GET_ACTIVITY_LIST_RES, OnGetActivityListRes);
		Messenger.AddListener<int>("AfterLogin", OnAfterLogin);
	}

	// After sign-in the activities the server runs are asked for.
	private void OnAfterLogin(int retCode)
	{
		if (retCode == (int)ErrCodeDefine.Err_OK)
		{
			CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
			body.construct((long)CSMsgID.CS_MSGID_GET_ACTIVITY_LIST_REQ);
			CoreEntry.NetConnect.SendMsg(CSMsgID.CS_MSGID_GET_ACTIVITY_LIST_REQ, 0, body);
		}
	}

	private void OnGetActivityListRes(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
	{
		// A failed or bodiless reply returns early and leaves the previous list in place.
		if (retCode != ErrCodeDefine.Err_OK || msgUnion.stResOK == null)
		{
			return;
		}
		CSGetActivityListRes res = msgUnion.stResOK.stBody.stGetActivityListRes;
		// Cleared before refilling, so a new reply replaces the old entries instead of being
		// appended to them.
		Activities.Clear();
		// wActNum is the number of filled entries in astActList. The inner loop treats bParamNum
		// the same way for aiParam.
		for (int i = 0; i < res.wActNum; i++)
		{
			ActivityOneCS one = res.astActList[i];
			ActivityItem act = new ActivityItem();
			act.ActID = one.dwActID;
			act.ActType = (IdipActType)one.bActType;
			for (int j = 0; j < one.bParamNum; j++)
			{
				act.paramList.Add(one.aiParam[j]);
			}
			act.iCount = one.iCount;
			act.iTargetAmount = one.iTargetAmount;
			act.bAwardGot = one.bAwardGot != 0;
			// The server sends Unix seconds, and they are converted to the device's local clock.
			act.startTime = System.DateTimeOffset.FromUnixTimeSeconds(one.dwStartTime).LocalDateTime;
			act.endTime = System.DateTimeOffset.FromUnixTimeSeconds(one.dwEndTime).LocalDateTime;
			Activities.Add(act);
		}
		Messenger.Broadcast("Event_ActivityListComplete");
	}

	public bool IsIdipActRedType(RedDotType redDotType)
	{
		return RedDotActTypes.ContainsKey(redDotType);
	}

	public IdipActType GetActTypeByRedDotType(RedDotType redDotType)
	{
		IdipActType actType;
		// A red dot type that has no mapping gives IdipActType_None.
		return RedDotActTypes.TryGetValue(redDotType, out actType) ? actType : IdipActType.IdipActType_None;
	}

	public RedDotType GetRedDotTypeByActType(IdipActType actType)
	{
		foreach (KeyValuePair<RedDotType, IdipActType> pair in RedDotActTypes)
		{
			if (pair.Value == actType)
			{
				return pair.Key;
			}
		}
		// An activity type that no red dot maps to gives RedDotType zero.
		return (RedDotType)0;
	}

	public List<ActivityItem> GetActsByType(IdipActType actType)
	{
		return Activities.FindAll(act => act.ActType == actType);
	}

	public List<uint> GetActIDsByType(IdipActType actType)
	{
		return GetActsByType(actType).ConvertAll(act => act.ActID);
	}

	public string GetActivityName(IdipActType actType)
	{
		// The key is built from the type's numeric value, so type 3 looks up
		// "Text_ActivityName_3".
		return Localization.Get("Text_ActivityName_" + (int)actType);
	}

	// The IDs of a type the player has seen, kept between runs.
	public void SetMemoryIDs(IdipActType actType, List<uint> actIDs)
	{
		// The IDs are stored as a comma-joined string: IDs 5 and 9 for type 2 store "5,9" under
		// "ActivityMemoryIDs_2". GetMemoryIDs returns that raw string, or an empty one when
		// nothing was stored.
		PlayerPrefs.SetString("ActivityMemoryIDs_" + (int)actType, string.Join(",", actIDs));
	}

	public string GetMemoryIDs(IdipActType actType)
	{
		return PlayerPrefs.GetString("ActivityMemoryIDs_" + (int)actType, string.Empty);
	}

	public void GoodsExchange(uint transferID)
	{
		CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
		body.construct((long)CSMsgID.CS_MSGID_GOODS_EXCHANGE_REQ);
		body.stGoodsExchangeReq.dwTransferID = transferID;
		CoreEntry.NetConnect.SendMsg(CSMsgID.CS_MSGID_GOODS_EXCHANGE_REQ, 0, body);
	}

	private void OnGoodsExchangeRes(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
	{
		if (retCode != ErrCodeDefine.Err_OK || msgUnion == null)
		{
			return;
		}
		CSGoodsExchangeRes res = msgUnion.stResOK.stBody.stGoodsExchangeRes;
		// The source ware's count is always overwritten. The target's count is set only when the
		// target is a ware.
		BagCache.SetBagWareNum(res.dwSrcWareID, res.dwSrcWareNum);
		if (res.bTargetWareType == (byte)AwardType.Ware)
		{
			BagCache.SetBagWareNum(res.dwTargetWareID, res.dwTargetWareNum);
		}
		// Listeners receive the transfer ID, so they can tell which exchange finished.
		Messenger.Broadcast<uint>("UIEvent_GoodsExchange_Res", res.dwTransferID);
	}
}
