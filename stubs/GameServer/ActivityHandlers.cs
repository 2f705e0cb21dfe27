// Game-server stand-in: the activity list and the activities' goods exchange (see GameServer.cs).
// The server holds the activities it runs and the exchanges it offers; an exchange takes the source
// wares from the player's wares (ShopHandlers.cs) and gives the target, or is refused when the
// player holds too few.
using System.Collections.Generic;
using MobaResDBMeta;
using MOBAProtocol;

public partial class GameServer
{
    public readonly Dictionary<uint, WareTransferDesc> Transfers = new Dictionary<uint, WareTransferDesc>
    {
        { 1, new WareTransferDesc { dwID = 1, dwSrcWareID = 2001, dwSrcWareType = 2, dwSrcWareCount = 3, dwTargetWareID = 3001, dwTargetWareType = 2, dwTargetWareCount = 1 } },
    };
    // The activities it runs, for a week from the server's start: a recharge of 600 diamonds and
    // the exchange of transfer 1.
    public readonly List<ActivityOneCS> Activities = new List<ActivityOneCS>
    {
        Activity(101, IdipActType.IdipActType_Recharge, 600),
        Activity(701, IdipActType.IdipActType_GoodsExchange, 1, 1),
    };

    private static ActivityOneCS Activity(uint id, IdipActType type, int target, params int[] param)
    {
        ActivityOneCS act = new ActivityOneCS { dwActID = id, bActType = (byte)type, iTargetAmount = target, bParamNum = (byte)param.Length };
        param.CopyTo(act.aiParam, 0);
        act.dwStartTime = (uint)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        act.dwEndTime = act.dwStartTime + 7 * 86400;
        return act;
    }

    [ServerHandler(CSMsgID.CS_MSGID_GET_ACTIVITY_LIST_REQ)]
    private void OnGetActivityList(Request req)
    {
        CSMsgResUnion res = new CSMsgResUnion();
        CSGetActivityListRes list = res.stResOK.stBody.stGetActivityListRes;
        foreach (ActivityOneCS act in Activities)
        {
            list.astActList[list.wActNum++] = act;
        }
        req.Reply(CSMsgID.CS_MSGID_GET_ACTIVITY_LIST_RES, res);
    }

    [ServerHandler(CSMsgID.CS_MSGID_GOODS_EXCHANGE_REQ)]
    private void OnGoodsExchange(Request req)
    {
        uint id = req.Body.stGoodsExchangeReq.dwTransferID;
        CSMsgResUnion res = new CSMsgResUnion();
        CSGoodsExchangeRes done = res.stResOK.stBody.stGoodsExchangeRes;
        done.dwTransferID = id;
        WareTransferDesc transfer;
        uint have;
        if (!Transfers.TryGetValue(id, out transfer))
        {
            req.Fail = ErrCodeDefine.MOBAErrCode_ParameterNotMatch;
        }
        else if (!Wares.TryGetValue(transfer.dwSrcWareID, out have) || have < transfer.dwSrcWareCount)
        {
            req.Fail = ErrCodeDefine.MOBAErrCode_ParameterNotMatch;
        }
        else
        {
            Wares[transfer.dwSrcWareID] = have - transfer.dwSrcWareCount;
            done.dwSrcWareID = transfer.dwSrcWareID;
            done.dwSrcWareNum = Wares[transfer.dwSrcWareID];
            done.bTargetWareType = (byte)transfer.dwTargetWareType;
            done.dwTargetWareID = transfer.dwTargetWareID;
            uint target;
            Wares.TryGetValue(transfer.dwTargetWareID, out target);
            Wares[transfer.dwTargetWareID] = target + transfer.dwTargetWareCount;
            done.dwTargetWareNum = Wares[transfer.dwTargetWareID];
        }
        req.Reply(CSMsgID.CS_MSGID_GOODS_EXCHANGE_RES, res);
    }
}
