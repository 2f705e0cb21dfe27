/*
 * Sends league detail, red packet state and room state requests through NetConnect. Init registers
 * one handler for both state replies, and each successful reply is passed on to the league chat
 * manager: red packets one by one under their ids, a room by its id and status.
 */
using System.Collections.Generic;
using JALBEREN;
using MOBAProtocol;

/// <summary>
/// The player's league: asks the server for its details and for the state of the red packets
/// and team rooms its chat shows, and hands those states to the league chat.
/// </summary>
public class LeagueDataCache
{
	public ulong requestedLeagueID;

	/// <summary>
	/// Calling Init again chains the handler a second time, so each reply would be handled twice.
	/// </summary>
	public void Init()
	{
		NetMsgReponse.Listener(CSMsgID.CSMSGID_LEAGUE_REDPACKET_STATE_RES, NetEventResponse);
		NetMsgReponse.Listener(CSMsgID.CSMSGID_LEAGUE_ROOM_STATE_RES, NetEventResponse);
	}

	public void SendLeagueGetDetailReq(ulong leagueID)
	{
		// Holds the last league asked for, set before the request goes out.
		requestedLeagueID = leagueID;
		CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
		body.construct(CSMsgID.CSMSGID_LEAGUE_GET_DETAIL_REQ);
		body.stLeagueGetDetailReq.ullLeagueID = leagueID;
		CoreEntry.NetConnect.SendMsg(CSMsgID.CSMSGID_LEAGUE_GET_DETAIL_REQ, 0, body);
	}

	public static void SendRedPacketState(ulong leagueID, List<ulong> redPacketList)
	{
		CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
		body.construct(CSMsgID.CSMSGID_LEAGUE_REDPACKET_STATE_REQ);
		CSLeagueRedPacketStateReq req = body.stLeagueRedPacketStateReq;
		req.ullLeagueID = leagueID;
		// Ids past the array's capacity are not sent; bNum ends as the count written.
		for (int i = 0; i < redPacketList.Count && req.bNum < req.RedPacketID.Length; i++)
		{
			req.RedPacketID[req.bNum++] = redPacketList[i];
		}
		CoreEntry.NetConnect.SendMsg(CSMsgID.CSMSGID_LEAGUE_REDPACKET_STATE_REQ, 0, body);
	}

	public static void SendLeagueRoomState(ulong teamID, ulong roomID)
	{
		CSMsgReqBodyUnion body = new CSMsgReqBodyUnion();
		body.construct(CSMsgID.CSMSGID_LEAGUE_ROOM_STATE_REQ);
		body.stLeagueRoomStateReq.ullTeamID = teamID;
		body.stLeagueRoomStateReq.ullRoomID = roomID;
		CoreEntry.NetConnect.SendMsg(CSMsgID.CSMSGID_LEAGUE_ROOM_STATE_REQ, 0, body);
	}

	void NetEventResponse(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
	{
		// Failed replies of either kind change nothing.
		if (retCode != ErrCodeDefine.Err_OK)
		{
			return;
		}
		switch (msgId)
		{
			case CSMsgID.CSMSGID_LEAGUE_REDPACKET_STATE_RES:
				CSLeagueRedPacketStateRes packets = msgUnion.stResOK.stBody.stLeagueRedPacketStateRes;
				// Only the first bNum entries of astRedPacket are read.
				for (int i = 0; i < packets.bNum; i++)
				{
					CoreEntry.gameContext.LeagueChatMgr.SetRedPacketState(packets.astRedPacket[i].ullRedPacketID, packets.astRedPacket[i]);
				}
				break;
			case CSMsgID.CSMSGID_LEAGUE_ROOM_STATE_RES:
				CSLeagueRoomStateRes room = msgUnion.stResOK.stBody.stLeagueRoomStateRes;
				CoreEntry.gameContext.LeagueChatMgr.SetRoomStatus(room.ullRoomID, room.bStatus);
				break;
		}
	}
}
