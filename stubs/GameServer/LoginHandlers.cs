// Game-server stand-in: sign-in (with the role's base data, PVP achievements, money and wares), heartbeat and the async arena's match (see GameServer.cs).
using System.Text;
using MOBAProtocol;

public partial class GameServer
{
    // The role every sign-in gets.
    public ulong RoleId = 10001;
    // Whether heartbeat replies tell the client to use the new PVP map.
    public bool UseNewMap = true;
    // The role's base data (its name is the one RoleNames keeps) and PVP achievements.
    public CSRoleBase RoleBase = new CSRoleBase { wLevel = 1 };
    public PvpAchievementInfoCS PvpAchievement = new PvpAchievementInfoCS();
    private ulong m_nextRoomId = 1;
    private byte m_roomPlayType;
    private ushort m_roomMainlandID;

    [ServerHandler(CSMsgID.CS_MSG_LOGIN_REQ)]
    private void OnLogin(Request req)
    {
        CSMsgResUnion res = new CSMsgResUnion();
        res.stResOK.stBody.stLoginRes.ullRoleID = RoleId;
        res.stResOK.stBody.stLoginRes.dwServerTime = (uint)(NowMs / 1000);
        FillRoleAll(res.stResOK.stBody.stLoginRes.stRoleAllInfo);
        string name;
        RoleNames.TryGetValue(RoleId, out name);
        RoleBase.ullRoleID = RoleId;
        RoleBase.szName = Encoding.UTF8.GetBytes(name ?? string.Empty);
        res.stResOK.stBody.stLoginRes.stRoleAllInfo.stRoleBase = RoleBase;
        res.stResOK.stBody.stLoginRes.stPvpAchievementInfo = PvpAchievement;
        foreach (System.Collections.Generic.KeyValuePair<byte, uint> money in Money)
        {
            res.stResOK.stBody.stLoginRes.astMoneyList[res.stResOK.stBody.stLoginRes.bMoneyNum++] = new MoneyOne { bMoneyType = money.Key, dwMoneyValue = money.Value };
        }
        foreach (System.Collections.Generic.KeyValuePair<uint, uint> ware in Wares)
        {
            res.stResOK.stBody.stLoginRes.astWareList[res.stResOK.stBody.stLoginRes.wWareNum++] = new BagWareOneCS { dwWareID = ware.Key, dwNum = ware.Value };
        }
        req.Reply(CSMsgID.CS_MSG_LOGIN_RES, res);
    }

    [ServerHandler(CSMsgID.CSHeartBeat_ID)]
    private void OnHeartBeat(Request req)
    {
        CSMsgResUnion res = new CSMsgResUnion();
        res.stResOK.stBody.stHeartBeatRes.bPvpMapFlag = (byte)(UseNewMap ? 1 : 0);
        req.Reply(CSMsgID.CSHeartBeat_ID, res);
    }

    [ServerHandler(CSMsgID.CS_MSGID_ASYNC_ARENA_ENTER_REQ)]
    private void OnAsyncArenaEnter(Request req)
    {
        CSAsyncArenaEnterReq enter = req.Body.stAsyncArenaEnterReq;
        CSMsgResUnion res = new CSMsgResUnion();
        CSAsyncArenaEnterRes room = res.stResOK.stBody.stAsyncArenaEnterRes;
        m_enemyRoleId = enter.ullEnemyRoleID;
        room.ullRoomID = m_nextRoomId++;
        room.bPlayType = m_roomPlayType = enter.bPlayType;
        room.wMainlandID = m_roomMainlandID = enter.wMainlandID;
        byte[] url = Encoding.UTF8.GetBytes(BattleUrl);
        System.Array.Copy(url, room.szPvpUrl, url.Length);
        req.Reply(CSMsgID.CS_MSGID_ASYNC_ARENA_ENTER_RES, res);
    }
}
