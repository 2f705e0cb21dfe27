// Game-server stand-in: the end of a match (see GameServer.cs).
using MOBAProtocol;

public partial class GameServer
{
    // The camp the match put this client's player in: 1 blue (team A), 2 red.
    public int PlayerCamp = 1;

    // A client reports the end only when its side won, so the match ends with the reporter's camp
    // as winner, for the reason it gave.
    [ServerHandler(CSMsgID.CS_MSGID_BATTLESVR_REQ, (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_END_MATCH_REQ)]
    private void OnEndMatch(Request req)
    {
        CSBattlesvrRes res = new CSBattlesvrRes();
        res.stRes.stMatchEndNotify.bWinner = (byte)PlayerCamp;
        res.stRes.stMatchEndNotify.iEndReason = req.Body.stBattlesvrReq.stReq.stEndMatchReq.iEndReason;
        res.stRes.stMatchEndNotify.stBattleStatistic.iWinCamp = PlayerCamp;
        res.stRes.stMatchEndNotify.stBattleStatistic.iEndReason = res.stRes.stMatchEndNotify.iEndReason;
        req.ReplyBattle((int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_MATCHEND_NOTIFY, res);
    }
}
