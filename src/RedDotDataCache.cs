/*
 * Keeps the red dot status per type in a static dictionary, filled from server responses and
 * changed locally through SetRedDotData. Init subscribes to the get-red-dot response and two
 * Messenger events; the response updates the cache and broadcasts the received entries, and
 * turning a status to 0 sends a clear request through the instance on CoreEntry.gameContext. When
 * the activity list completes, types whose activity list is empty are switched off through the
 * same Messenger event.
 */
using System.Collections.Generic;
using MOBAProtocol;

using JALBEREN;

public class RedDotDataCache
{
	public RedDotDataCache()
	{
	}

	private static Dictionary<int, CSRedDotData> s_RedDotData = new Dictionary<int, CSRedDotData>();

	public static Dictionary<int, CSRedDotData> RedDotData
	{
		get
		{
			return s_RedDotData;
		}
	}

	public static CSRedDotData GetRedDotData(int redDotType)
	{
	    if (!s_RedDotData.ContainsKey(redDotType))
	    {
	        return null;
	    }

		return s_RedDotData[redDotType];
	}

    public static void SetRedDotData(int redDotType, int chStatus)
	{
        LOGHelper.Log("[RedDotDataCache] Set RedDotData " + ((RedDotType)redDotType).ToString() + " " + chStatus);
	    CSRedDotData redDotData;

	    if (!s_RedDotData.ContainsKey(redDotType))
	    {
	        redDotData = new CSRedDotData();
	        redDotData.chRedDotType = (sbyte)redDotType;
	        s_RedDotData[redDotType] = redDotData;

	    }
        else
	    {
	        redDotData = s_RedDotData[redDotType];
	    }

	    // oldState is true when the status is unchanged, so the clear request goes out only when a
	    // status changes to 0: 1 then 0 sends once, and a second 0 sends nothing.
	    bool oldState = redDotData.chStatus == (sbyte) chStatus;
        redDotData.chStatus = (sbyte)chStatus;

        if (redDotData.chStatus == 0 && !oldState)
        {
            CoreEntry.gameContext.RedDotDataCache.SendHandleClearRedDotReq(redDotType);
        }
	}

    public static void ClearRedDotData(int redDotType)
    {
        SetRedDotData(redDotType, 0);
    }

    public void Init()
	{
		NetMsgReponse.Listener(CSMsgID.CSGET_RED_DOT_RES, NetHandleGetRedDotRes);
	    Messenger.AddListener<RedDotType, bool>("UI_RedDotInfoUpdateKeyValue", UpdateRedDotByType);
        Messenger.AddListener("Event_ActivityListComplete", RectifyRedDot);
	}

	public void UnInit()
	{
        NetMsgReponse.RemoveListener(CSMsgID.CSGET_RED_DOT_RES, NetHandleGetRedDotRes);
	    Messenger.RemoveListener<RedDotType, bool>("UI_RedDotInfoUpdateKeyValue", UpdateRedDotByType);
        Messenger.RemoveListener("Event_ActivityListComplete", RectifyRedDot);
		// The cache starts empty after the next Init.
		s_RedDotData.Clear();
	}

    public void SendHandleClearRedDotReq(int redDotType)
    {
        LOGHelper.Log("SendHandleClearRedDotReq----------------------------发送清除红点信息", redDotType);
        CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
        body.construct(CSMsgID.CSCLEAR_RED_DOT_REQ);
        body.stClearRedDotReq.chRedDotType = (sbyte)redDotType;
        CoreEntry.NetConnect.SendMsg(CSMsgID.CSCLEAR_RED_DOT_REQ, 0, body);
    }

    public void SendHandleGetRedDotReq(int redDotType = -1)
	{
        LOGHelper.Log("SendHandlePresentFriendEnergyReq----------------------------发送获取红点信息", redDotType);
        CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
        body.construct(CSMsgID.CSGET_RED_DOT_REQ);
        body.stGetRedDotReq.chRedDotType = (sbyte)redDotType;
		CoreEntry.NetConnect.SendMsg(CSMsgID.CSGET_RED_DOT_REQ, 0, body);
	}

	private void NetHandleGetRedDotRes(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
	{
        LOGHelper.Log("NetHandlePresentFriendEnergyRes----------------------------获取红点信息");
		if(msgId == CSMsgID.CSGET_RED_DOT_RES)
		{
            LOGHelper.Log("msgUnion.stResOK = ", msgUnion.stResOK);
            // retCode is not checked; only the presence of the body decides.
            if (msgUnion.stResOK != null && msgUnion.stResOK.stBody != null && msgUnion.stResOK.stBody.stGetRedDotRes != null)
			{
                LOGHelper.Log("获取红点信息数量：", msgUnion.stResOK.stBody.stGetRedDotRes.chCount);
                CSGetRedDotRes redDotData = msgUnion.stResOK.stBody.stGetRedDotRes;
							    
                Dictionary<int, CSRedDotData> tmpRedDotData = new Dictionary<int, CSRedDotData>();
				for (int i = 0; i < redDotData.chCount; i++)
				{
                    LOGHelper.Log("redDotData.astInfo[i].chRedDotType = ", redDotData.astInfo[i].chRedDotType, " redDotData.astInfo[i].chStatus = ", redDotData.astInfo[i].chStatus);
				    if (tmpRedDotData.ContainsKey(redDotData.astInfo[i].chRedDotType))
				    {
				        LOGHelper.LogError("NetHandleGetRedDotRes revc data is repeat!");
				    }

				    // Duplicate types are logged and the later entry wins; types absent from the
				    // response keep their old value in s_RedDotData, while the broadcast
				    // dictionary holds only this response's entries.
				    tmpRedDotData[redDotData.astInfo[i].chRedDotType] = redDotData.astInfo[i];
                    s_RedDotData[redDotData.astInfo[i].chRedDotType] = redDotData.astInfo[i];

                    // The custom cache gets true only for the NORMAL status.
                    RedDotCustomDataCache.SetNetRedDotToCustomRedDotData((RedDotType)redDotData.astInfo[i].chRedDotType, redDotData.astInfo[i].chStatus == (sbyte) RedDotState.NORMAL);
				}
                
                Messenger.Broadcast("UI_RedDotInfoUpdate", tmpRedDotData);
			}
		}
	}
    private void UpdateRedDotByType(RedDotType rodType, bool flag)
    {
        if (flag == false)
        {
            // false stores 0, which sends a clear request if the status was different; true stores
            // 1.
            RedDotDataCache.SetRedDotData((int)rodType, 0);
        }
        else
        {
            RedDotDataCache.SetRedDotData((int)rodType, 1);
        }
    }

    /// <summary>
    /// 修正红点
    /// </summary>
    void RectifyRedDot()
    {
        // The broadcast also reaches this class's UpdateRedDotByType, which sets the status to 0;
        // the key already exists, so only the entry object changes and the dictionary is not
        // modified during the loop.
        foreach (KeyValuePair<int, CSRedDotData> redDot in RedDotData)
        {
            RedDotType type = (RedDotType)redDot.Key;
            if (!CheckRedDot(type))
            {
                LOGHelper.Log("[RedDotDataCache] Check RedDotType： ", type, " is False!");

                Messenger.Broadcast("UI_RedDotInfoUpdateKeyValue", type, false);
            }
        }
    }

    /// <summary>
    /// 检查某类型是否还有红点，返回值：true有红点，false无红点
    /// </summary>
    bool CheckRedDot(RedDotType redType)
    {
        // Only types tied to an idip activity can fail: such a type with no activities gives
        // false, every other type gives true.
        if (CoreEntry.gameContext.ActivityInfo.IsIdipActRedType(redType))
        {
            MobaResDBMeta.IdipActType actType = CoreEntry.gameContext.ActivityInfo.GetActTypeByRedDotType(redType);
            List<ActivityItem> acts = CoreEntry.gameContext.ActivityInfo.GetActsByType(actType);

            if (acts.Count <= 0)
            {
                return false;
            }
        }

        return true;
    }
}
