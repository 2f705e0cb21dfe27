// Game-server stand-in: the team voice rooms (see GameServer.cs). A join gives the player a member
// id in the voice room of its battle room, with the voice access address, then tells the room's
// members who is in it; a player's speaker/mic report is kept.
using System.Collections.Generic;
using MOBAProtocol;

public partial class GameServer
{
    // The voice access server the rooms are on (network byte order, as the protocol carries it).
    public uint VoiceAccessIp = 0x0100007F;
    public uint VoiceAccessPort = 10010;
    // Speaker (1/0/2 unknown) and mic state each role last reported.
    public readonly Dictionary<ulong, KeyValuePair<byte, byte>> VoipStatus = new Dictionary<ulong, KeyValuePair<byte, byte>>();
    private readonly Dictionary<ulong, List<CSPlayerMemberID>> m_voiceRooms = new Dictionary<ulong, List<CSPlayerMemberID>>();
    private uint m_nextMemberId = 1;

    [ServerHandler(CSMsgID.CS_MSG_JoinVoipRoomReq)]
    private void OnJoinVoipRoom(Request req)
    {
        CSJoinVoipRoomReq join = req.Body.stJoinVoipRoomReq;
        List<CSPlayerMemberID> members;
        if (!m_voiceRooms.TryGetValue(join.ullRoomID, out members))
        {
            members = new List<CSPlayerMemberID>();
            m_voiceRooms[join.ullRoomID] = members;
        }
        CSPlayerMemberID member = members.Find(m => m.ullRoleID == join.ullRoleID);
        if (member == null)
        {
            member = new CSPlayerMemberID { dwMemberID = m_nextMemberId++, ullRoleID = join.ullRoleID };
            members.Add(member);
        }

        CSMsgResUnion res = new CSMsgResUnion();
        CSPlayerVoipInfo info = res.stResOK.stBody.stJoinVoipRoomRes.stVoipInfo;
        info.ullRoomID = join.ullRoomID + 900000;
        info.ullRoomKey = (join.ullRoomID * 2654435761UL) ^ 0x5A5A5A5AUL;
        info.dwMemberID = member.dwMemberID;
        info.wAccessIpCount = 1;
        info.astAccessList[0].dwIP = VoiceAccessIp;
        info.astAccessList[0].dwPort = VoiceAccessPort;
        req.Reply(CSMsgID.CS_MSG_JoinVoipRoomRes, res);

        CSMsgResUnion notify = new CSMsgResUnion();
        CSTeamInfoNotify team = notify.stResOK.stBody.stTeamInfoNotify;
        team.bMemberNum = (byte)members.Count;
        for (int i = 0; i < members.Count && i < team.astMember.Length; i++)
        {
            team.astMember[i].dwMemberID = members[i].dwMemberID;
            team.astMember[i].ullRoleID = members[i].ullRoleID;
        }
        req.Session.Push(CSMsgID.CS_MSG_TeamInfoNotify, 0, ErrCodeDefine.Err_OK, notify);
    }

    [ServerHandler(CSMsgID.CS_MSG_ReportVoipInfoReq)]
    private void OnReportVoipInfo(Request req)
    {
        CSReportVoipInfoReq report = req.Body.stReportVoipInfoReq;
        KeyValuePair<byte, byte> old;
        VoipStatus.TryGetValue(report.ullRoleID, out old);
        byte speaker = report.bStatus != 2 ? report.bStatus : old.Key;
        byte mic = report.bStatus2 != 2 ? report.bStatus2 : old.Value;
        VoipStatus[report.ullRoleID] = new KeyValuePair<byte, byte>(speaker, mic);
    }
}
