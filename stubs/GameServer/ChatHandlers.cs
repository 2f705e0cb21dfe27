// Game-server stand-in: chat and the league's red packets and team rooms (see GameServer.cs).
using System.Collections.Generic;
using System.Text;
using MOBAProtocol;

public partial class GameServer
{
    // Red packets' states and team rooms' states, by id.
    public readonly Dictionary<ulong, LeagueRedPacketSimInfoOne> RedPacketStates = new Dictionary<ulong, LeagueRedPacketSimInfoOne>();
    public readonly Dictionary<ulong, byte> RoomStates = new Dictionary<ulong, byte>();
    public ulong LeagueDetailAsked;
    private ushort m_chatSeq;

    // A chat line is answered, then comes back to the sender as a notice with the same text.
    [ServerHandler(CSMsgID.CS_MSG_CHAT_REQ)]
    private void OnChat(Request req)
    {
        CSChatReq chat = req.Body.stChatReq;
        int subId = chat.stCookie.iSubMsgID;
        ChatNormalReq line = subId == (int)CS_SUB_MSGID_CHAT.CS_SUB_MSGID_CHAT_RED_PACKET_REQ ? chat.stReqBody.stChatRedPacketReq : chat.stReqBody.stChatNormalReq;
        CSMsgResUnion res = new CSMsgResUnion();
        req.Session.Push(CSMsgID.CS_MSG_CHAT_RES, subId, req.Fail, res);
        if (req.Fail != ErrCodeDefine.Err_OK)
        {
            return;
        }

        CSMsgResUnion notice = new CSMsgResUnion();
        CSChatNotify notify = notice.stResOK.stBody.stChatNotify;
        notify.stCookie.iSubMsgID = (int)CS_SUB_MSGID_CHAT.CS_SUB_MSGID_CHAT_SIM_NOTIFY_CLIENT;
        CSChatMsgNotify msgs = notify.stNotifyBody.stChatMsgNotify;
        msgs.bChatType = line.bChatType;
        msgs.bMsgNum = 1;
        ChatMsg msg = msgs.astChatMsg[0];
        msg.ullSenderId = RoleId;
        string name;
        RoleNames.TryGetValue(RoleId, out name);
        byte[] nameBytes = Encoding.UTF8.GetBytes(name ?? string.Empty);
        System.Array.Copy(nameBytes, msg.szSenderName, System.Math.Min(nameBytes.Length, msg.szSenderName.Length));
        msg.dwSendTime = (uint)(NowMs / 1000);
        msg.stChatBody.szContent = line.stChatBody.szContent;
        msg.stChatBody.stExInfo = line.stChatBody.stExInfo;
        msg.stChatBody.stExInfo.ullSequenceID = ((ulong)msg.dwSendTime << 16) | ++m_chatSeq;
        req.Session.Push(CSMsgID.CS_MSG_CHAT_NOTIFY, 0, ErrCodeDefine.Err_OK, notice);
    }

    [ServerHandler(CSMsgID.CSMSGID_LEAGUE_GET_DETAIL_REQ)]
    private void OnLeagueGetDetail(Request req)
    {
        LeagueDetailAsked = req.Body.stLeagueGetDetailReq.ullLeagueID;
    }

    // Red packets the server has no state for are open (state 0) with no receivers.
    [ServerHandler(CSMsgID.CSMSGID_LEAGUE_REDPACKET_STATE_REQ)]
    private void OnRedPacketState(Request req)
    {
        CSLeagueRedPacketStateReq ask = req.Body.stLeagueRedPacketStateReq;
        CSMsgResUnion res = new CSMsgResUnion();
        CSLeagueRedPacketStateRes states = res.stResOK.stBody.stLeagueRedPacketStateRes;
        for (int i = 0; i < ask.bNum && i < states.astRedPacket.Length; i++)
        {
            LeagueRedPacketSimInfoOne state;
            if (RedPacketStates.TryGetValue(ask.RedPacketID[i], out state))
            {
                states.astRedPacket[i] = state;
            }
            states.astRedPacket[i].ullRedPacketID = ask.RedPacketID[i];
            states.bNum++;
        }
        req.Reply(CSMsgID.CSMSGID_LEAGUE_REDPACKET_STATE_RES, res);
    }

    // Rooms the server has no state for are open (1).
    [ServerHandler(CSMsgID.CSMSGID_LEAGUE_ROOM_STATE_REQ)]
    private void OnRoomState(Request req)
    {
        CSMsgResUnion res = new CSMsgResUnion();
        ulong roomId = req.Body.stLeagueRoomStateReq.ullRoomID;
        byte state;
        res.stResOK.stBody.stLeagueRoomStateRes.ullRoomID = roomId;
        res.stResOK.stBody.stLeagueRoomStateRes.bStatus = RoomStates.TryGetValue(roomId, out state) ? state : (byte)1;
        req.Reply(CSMsgID.CSMSGID_LEAGUE_ROOM_STATE_RES, res);
    }
}
