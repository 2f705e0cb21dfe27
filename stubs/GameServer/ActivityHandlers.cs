// Game-server stand-in: the activities' goods exchange (see GameServer.cs). The server holds the
// exchanges it offers; an exchange takes the source wares from the player's wares (ShopHandlers.cs)
// and gives the target, or is refused when the player holds too few.
using System.Collections.Generic;
using MobaResDBMeta;
using MOBAProtocol;

public partial class GameServer
{
    public readonly Dictionary<uint, WareTransferDesc> Transfers = new Dictionary<uint, WareTransferDesc>();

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
