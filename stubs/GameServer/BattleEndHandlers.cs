// Game-server stand-in: the end of a match, the async arena's finish and a PVP match's finish (see GameServer.cs).
using MOBAProtocol;

public partial class GameServer
{
    // The camp the match put this client's player in: 1 blue (team A), 2 red.
    public int PlayerCamp = 1;
    // What a PVP match's finish pays in gold and adds to the player's achievements.
    public int MatchMoney = 100;
    public uint MatchHonor = 10;
    public int MatchRankExp = 20;
    // The player's async arena record.
    public ushort ArenaFightNum;
    public uint ArenaLastFightTime;
    public int ArenaRank = 100;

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
        // An arena room's end also finishes the player's arena fight.
        if (req.Fail == ErrCodeDefine.Err_OK && m_roomPlayType == (byte)MobaResDBMeta.MainlandPlayType.ASYNCARENA_1V1)
        {
            CSMsgResUnion finish = new CSMsgResUnion();
            finish.stResOK.stBody.stAsyncArenaFinishRes.wFightNum = ++ArenaFightNum;
            finish.stResOK.stBody.stAsyncArenaFinishRes.dwLastFightTime = ArenaLastFightTime = (uint)(NowMs / 1000);
            finish.stResOK.stBody.stAsyncArenaFinishRes.iCurRank = ArenaRank;
            req.Session.Push(CSMsgID.CS_MSGID_ASYNC_ARENA_FINISH_RES, 0, ErrCodeDefine.Err_OK, finish);
        }
    }

    // The match the server ended was the reporter's win: its finish pays the gold (added to what
    // the server holds) and adds to the honor and rank exp.
    [ServerHandler(CSMsgID.CS_MSGID_FINISHPVPBATTLE_REQ)]
    private void OnFinishPvp(Request req)
    {
        CSMsgResUnion res = new CSMsgResUnion();
        CSFinishPvpBattleRes finish = res.stResOK.stBody.stFinishPvpBattleRes;
        if (req.Fail == ErrCodeDefine.Err_OK)
        {
            uint money;
            Money.TryGetValue((byte)MobaResDBMeta.MoneyType.MONEYTYPE_Jinbi, out money);
            Money[(byte)MobaResDBMeta.MoneyType.MONEYTYPE_Jinbi] = money + (uint)MatchMoney;
            PvpAchievement.dwHonor += MatchHonor;
            PvpAchievement.iRankExp += MatchRankExp;
            finish.bPlayType = m_roomPlayType;
            finish.wMainlandID = m_roomMainlandID;
            finish.iAddMoney = MatchMoney;
            finish.stAchievementInfo = PvpAchievement;
        }
        req.Reply(CSMsgID.CS_MSGID_FINISHPVPBATTLE_RES, res);
    }
}
