/*
 * Handles heartbeat replies from the network layer. Init registers the listener and Uninit removes
 * it with the same handler, so the two calls must be paired. A successful reply sets the game
 * context's new-map flag, ticks the connection heartbeat and stops the network speed timer. The
 * nested diamond class shows a system tip when the requested amount is more than the bag holds.
 */
using UnityEngine;
using MOBAProtocol;
using JALBEREN;

public class BuyMgr
{
    class BuyDiamondNumData
    {
        public uint buyDiamondNum;

        public BuyDiamondNumData(uint num)
        {
            buyDiamondNum = num;
        }

        public void OnConfirmBuyDiamond(int id)
        {
            // For example, asking for 50 with 30 in the bag shows the tip; asking for 30 with 50
            // in the bag returns without doing anything.
            if (buyDiamondNum > BagCache.GetBagDiamondNum())
            {
                TipsMgr.ShowSysTips(JALBEREN.CoreEntry.dataMgr.GetString(11114));
                return;
            }
        }
    }

	public void Init()
	{
        RegisterEvents();
	}

	public void Uninit()
	{
        UnRegisterEvents();
	}

    public void RegisterEvents()
    {
        JALBEREN.NetMsgReponse.Listener(CSMsgID.CSHeartBeat_ID, NetEventResponse);
    }

    public void UnRegisterEvents()
    {
        JALBEREN.NetMsgReponse.RemoveListener(CSMsgID.CSHeartBeat_ID, NetEventResponse);
    }

    /// <summary>
    ///  有消息回复
    /// </summary>
    void NetEventResponse(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
    {
        switch (msgId)
        {
            case CSMsgID.CSHeartBeat_ID:

                // Each level of the reply is null-checked before use, so an error code or a
                // missing body is ignored. A map flag of 1 or more turns on the new map, and 0
                // turns it off.
                if (retCode == ErrCodeDefine.Err_OK
                    && msgUnion.stResOK != null
                    && msgUnion.stResOK.stBody != null
                    && msgUnion.stResOK.stBody.stHeartBeatRes != null)
                {
                    if (msgUnion.stResOK.stBody.stHeartBeatRes != null)
                    {
                        // 使用新的地图
                        JALBEREN.CoreEntry.gameContext.m_IsUseNewMap = (msgUnion.stResOK.stBody.stHeartBeatRes.bPvpMapFlag > 0) ? true : false;
                    }

                    LOGHelper.Log("[BuyMgr ---- NetEventResponse]Recv Heart beat");
                    JALBEREN.CoreEntry.NetConnect.HeartTick();
					NetWorkSpeed.EndTime ();
                }
                break;

            default:
                break;
        }
    }

    public static void BuyEnergy()
    {
    }
}
