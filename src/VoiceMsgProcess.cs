/*
 * Joins the team voice room over the network and hands the server's replies to the voice manager.
 * Init registers one match-start event and two server message handlers, and nothing reacts before
 * it runs. A match start sends a join request for the current room, but only while a voice manager
 * exists with its mode switch on.
 */
using JALBEREN;
using MOBAProtocol;

/// <summary>
/// The team voice room's messages: when a match starts the player asks to join the room's voice;
/// the server's join response and its team notices go to the VoiceManager.
/// </summary>
public class VoiceMsgProcess
{
	public static void Init()
	{
		Messenger.AddListener<ulong>("Event_CSMatchStartNotify", OnMatchStart);
		NetMsgReponse.Listener(CSMsgID.CS_MSG_JoinVoipRoomRes, OnJoinVoipRoomRes);
		NetMsgReponse.Listener(CSMsgID.CS_MSG_TeamInfoNotify, OnTeamInfoNotify);
	}

	private static void OnMatchStart(ulong startTime)
	{
		JoinVoipRoomReq(CoreEntry.gameContext.pvpLoginLogic.CurRoomID);
	}

	public static void JoinVoipRoomReq(ulong roomId)
	{
		if (CoreEntry.voiceManager == null || !CoreEntry.voiceManager.VOICE_MODE_SWITCH)
		{
			return;
		}
		CSMsgReqBodyUnion req = new CSMsgReqBodyUnion();
		req.construct((long)CSMsgID.CS_MSG_JoinVoipRoomReq);
		req.stJoinVoipRoomReq.ullRoleID = CoreEntry.gameContext.playerRoleId;
		req.stJoinVoipRoomReq.ullRoomID = roomId;
		CoreEntry.NetConnect.SendMsg(CSMsgID.CS_MSG_JoinVoipRoomReq, 0, req);
	}

	private static void OnJoinVoipRoomRes(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
	{
		// A bad code or a missing manager is logged as a join failure and returns before
		// CreateVoice.
		if (retCode != ErrCodeDefine.Err_OK || CoreEntry.voiceManager == null)
		{
			LOGHelper.LogError("[VoiceMsgProcess] join voice room failed: ", retCode);
			return;
		}
		// The voice is created before the room's VoIP info is handed to the manager.
		CoreEntry.voiceManager.CreateVoice();
		CoreEntry.voiceManager.OnNetJoinRoomResponse(msgUnion.stResOK.stBody.stJoinVoipRoomRes.stVoipInfo);
	}

	private static void OnTeamInfoNotify(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
	{
		if (CoreEntry.voiceManager != null && msgUnion.stResOK != null)
		{
			CoreEntry.voiceManager.OnRefreshMemberInfo(msgUnion.stResOK.stBody.stTeamInfoNotify);
		}
	}
}
