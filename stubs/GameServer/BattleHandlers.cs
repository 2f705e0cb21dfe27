// Game-server stand-in: the battle server's side of a match (see GameServer.cs).
using MOBAProtocol;

public partial class GameServer
{
    // The room's teams: TeamSize heroes each, the signed-in role's side in its camp (PlayerCamp),
    // the opponent it asked for on the other side.
    public int HeroId = 105;
    public int EnemyHeroId = 106;
    public int TeamSize = 1;
    private ulong m_enemyRoleId;

    private void FillTeam(CSTeam team, ulong roleId, int heroId)
    {
        team.bPlayerNum = (byte)TeamSize;
        for (int i = 0; i < TeamSize; i++)
        {
            team.astPlayerList[i].ullRoleID = roleId + (ulong)i;
            team.astPlayerList[i].iHeroID = heroId;
        }
    }

    // A battle link that joins is told the room's two teams, then that the match has started, at
    // the server's time.
    private void OnBattleJoined(Session session)
    {
        CSBattlesvrRes teams = new CSBattlesvrRes();
        CSMatchReadyRes room = teams.stRes.stRoomTeamRes;
        FillTeam(PlayerCamp == 1 ? room.stTeamA : room.stTeamB, RoleId, HeroId);
        FillTeam(PlayerCamp == 1 ? room.stTeamB : room.stTeamA, m_enemyRoleId, EnemyHeroId);
        session.PushBattle((int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_ROOMTEAM_QUERY, teams);
        CSBattlesvrRes res = new CSBattlesvrRes();
        res.stRes.stMatchStartNotify.ullSyncTime = NowMs;
        session.PushBattle((int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_MATCHSTART_NOTIFY, res);
    }

    [ServerHandler(CSMsgID.CS_MSGID_BATTLESVR_REQ, (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_PING_REQ)]
    private void OnPing(Request req)
    {
        CSBattlesvrRes res = new CSBattlesvrRes();
        res.stRes.stPingRes.iReserver = req.Body.stBattlesvrReq.stReq.stPingReq.iReserver;
        res.stRes.stPingRes.iInterTimeMS = (int)((UnityEngine.Time.frameCount - req.SentFrame) * UnityEngine.PlayerLoop.FrameTime * 1000f);
        req.ReplyBattle((int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_PING_RES, res);
    }

    // A signal goes back to the room as a signal notice with the same content.
    [ServerHandler(CSMsgID.CS_MSGID_BATTLESVR_REQ, (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SIGNAL_REQ)]
    private void OnSignal(Request req)
    {
        CSBattleCmdSignal signal = req.Body.stBattlesvrReq.stReq.stBattleCmdSignalReq;
        CSBattlesvrRes res = new CSBattlesvrRes();
        CSBattleCmdSignal notify = res.stRes.stBattleCmdSignalNotify;
        notify.iSignalType = signal.iSignalType;
        notify.iTargetObjID = signal.iTargetObjID;
        notify.X = signal.X;
        notify.Y = signal.Y;
        notify.ullSendRoleID = signal.ullSendRoleID;
        req.ReplyBattle((int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SIGNAL_NOTIFY, res);
    }
}
