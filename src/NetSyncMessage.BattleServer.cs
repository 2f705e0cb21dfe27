/*
 * Handles the battle-server side of the client protocol. It builds outgoing CS_MSGID_BATTLESVR_REQ
 * requests and processes the replies and notifications that come back. Each request takes a body
 * from PVPGetMsgReqBody, constructs it, sets the cookie's iSubMsgID and the request union's
 * selector to the same number, fills the payload, and sends it with that number again. Many
 * incoming handlers call BattleIsReady and either pass the payload to the current battle's Creator
 * or a battle subsystem, or hand the whole response to AddMsgToBuff with a numeric tag. Ping and
 * RTT replies send the next request themselves. Shared state includes PVPLoginLogic.teamQuery, the
 * BattleServerLogicCtrl team fields, and the instance fields iTTStep, lMinDelay and lTTRStart.
 */
using System;
using System.Collections.Generic;

public partial class NetSyncMessage
{
	/// <summary>
	/// Accepts a room-team reply only if teamQuery was set beforehand. In challenge mode the two
	/// teams are only broadcast. In other modes they are stored on BattleServerLogicCtrl and
	/// gameContext is initialised with the local player's team first. After that, the method either
	/// refreshes hero selection or takes the rejoin path, which can move an idle client into the
	/// PVP entry scene.
	/// </summary>
	private void BattleSVRTeamResponse(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		LOGHelper.LogNetMsg<MOBAProtocol.CSMatchReadyRes>("[CS_SUB_MSGID_BATTLESVR_ROOMTEAM_QUERY]: ", res.stRes.stRoomTeamRes, new LOGHelper.PrintMsgObj<MOBAProtocol.CSMatchReadyRes>(PVPLogger.PrintCSMatchReadyRes));
		if (!PVPLoginLogic.teamQuery)
		{
			LOGHelper.Log("有情况，我没主动请求，却收到了ROOMTEAM_QUERY");
			return;
		}
		// The flag is cleared before any processing, so a second reply to the same query hits the
		// early return above.
		PVPLoginLogic.teamQuery = false;
		if (JALBEREN.CoreEntry.instance.gameType == JALBEREN.EGameType.ChallengelType)
		{
			Messenger.Broadcast<MOBAProtocol.CSTeam, MOBAProtocol.CSTeam>("Event_NotifyPVPMATCHREADY", res.stRes.stRoomTeamRes.stTeamA, res.stRes.stRoomTeamRes.stTeamB);
		}
		else
		{
			BattleServerLogicCtrl.stTeamA = res.stRes.stRoomTeamRes.stTeamA;
			BattleServerLogicCtrl.stTeamB = res.stRes.stRoomTeamRes.stTeamB;
			// Fresh CSTeamRoleSkill objects replace any left over from an earlier match.
			BattleServerLogicCtrl.stTeamASkill = new MOBAProtocol.CSTeamRoleSkill();
			BattleServerLogicCtrl.stTeamBSkill = new MOBAProtocol.CSTeamRoleSkill();
			MOBAProtocol.CSTeam team = BattleServerLogicCtrl.stTeamA;
			MOBAProtocol.CSTeam csteam = BattleServerLogicCtrl.stTeamB;
			// A player found in team A plays blue, and anyone else plays red. Either way,
			// InitByPVPTeam receives the player's own team first and the opposing team second.
			if (!BattleServerLogicCtrl.IsInTeamA(JALBEREN.CoreEntry.gameContext.mGameRole.PlayerId))
			{
				team = BattleServerLogicCtrl.stTeamB;
				csteam = BattleServerLogicCtrl.stTeamA;
				JALBEREN.CoreEntry.gameContext.battleTeamType = Moba.BattleTeamType.TeamType_Red;
				JALBEREN.CoreEntry.gameContext.InitByPVPTeam(team, csteam);
			}
			else
			{
				JALBEREN.CoreEntry.gameContext.battleTeamType = Moba.BattleTeamType.TeamType_Blue;
				JALBEREN.CoreEntry.gameContext.InitByPVPTeam(team, csteam);
			}
			BattleServerLogicCtrl.InitMatchNameTable();
		}
		// The select-hero refresh fires only when the mode is not challenge, not the
		// ASYNCARENA_1V1 async arena, and the room step is before ROOM_STEP_BATTLING or is exactly
		// ROOMSTEP_SELECT_HERO. For example, a normal game whose step has reached battling falls
		// through to the rejoin branch.
		if (JALBEREN.CoreEntry.instance.gameType != JALBEREN.EGameType.ChallengelType && (JALBEREN.CoreEntry.instance.gameType != JALBEREN.EGameType.AsyncArenaType || Moba.MobaGameType.mainLandType != MobaResDBMeta.MainlandPlayType.ASYNCARENA_1V1) && (JALBEREN.CoreEntry.gameContext.pvpLoginLogic.RoomStep < MOBAProtocol.RoomStepType.ROOM_STEP_BATTLING || JALBEREN.CoreEntry.gameContext.pvpLoginLogic.RoomStep == MOBAProtocol.RoomStepType.ROOMSTEP_SELECT_HERO))
		{
			LOGHelper.Log("收到下发队伍信息，刷新选人界面");
			Messenger.Broadcast<MOBAProtocol.CSTeam, MOBAProtocol.CSTeam>("Event_CSEnterRoomRes", res.stRes.stRoomTeamRes.stTeamA, res.stRes.stRoomTeamRes.stTeamB);
		}
		else
		{
			MOBAProtocol.PlayerBattleInfoCS playerBattleInfo = Moba.RoleInfoCache.PlayerBattleInfo;
			// A nonzero PVP room ID in the cached battle info marks a battle in progress. PVP info
			// is checked before PVE info.
			if (playerBattleInfo != null && playerBattleInfo.stPVPInfo != null && playerBattleInfo.stPVPInfo.ullRoomID != 0UL)
			{
				// The scene changes only from Mainmenu, Login or Lobby. From any other scene the
				// reply is just logged.
				if (JALBEREN.CoreEntry.transActionMgr.currentSceneType == JALBEREN.SceneType.Mainmenu || JALBEREN.CoreEntry.transActionMgr.currentSceneType == JALBEREN.SceneType.Login || JALBEREN.CoreEntry.transActionMgr.currentSceneType == JALBEREN.SceneType.Lobby)
				{
					// The play type comes from the cached room info and is set before ChangeScene
					// and the PVPLoading UI entry.
					Moba.MobaGameType.mainLandType = (MobaResDBMeta.MainlandPlayType)playerBattleInfo.stPVPInfo.bPlayType;
					JALBEREN.CoreEntry.transActionMgr.ChangeScene(JALBEREN.SceneType.MobaPvpEntry, "MobaPvpEntry", false, true, null, null);
					UIEntryMgr.Instance.Entry(UIEntryFun.PVPLoading, null);
					LOGHelper.LogError("收到下发队伍信息，准备进场景");
				}
				else
				{
					LOGHelper.Log(new object[]
					{
						"BattleSVRTeamResponse, currentSceneType is ",
						JALBEREN.CoreEntry.transActionMgr.currentSceneType,
						" would not change scene to MobaPvpEntry"
					});
				}
			}
			else if (playerBattleInfo != null && playerBattleInfo.stPVEInfo.ullRoomID != 0UL)
			{
				// A PVE room only updates the play type. No scene change happens here.
				Moba.MobaGameType.mainLandType = (MobaResDBMeta.MainlandPlayType)playerBattleInfo.stPVEInfo.bPlayType;
			}
		}
	}

	/// <summary>
	/// Sends sub-message 25 with only the constructed union and no extra fields.
	/// BattleSVREnterViewResponse buffers its data under the same number 25.
	/// </summary>
	public void BattleSVREnterViewRequest()
	{
		LOGHelper.LogError("请求存活列表");
		// The sub-message ID appears three times: in the cookie, in the union's construct
		// selector, and in the send call. All three carry the same value.
		MOBAProtocol.CSMsgReqBodyUnion msgBody = JALBEREN.CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
		msgBody.stBattlesvrReq.construct();
		msgBody.stBattlesvrReq.stCookie.iSubMsgID = 25;
		msgBody.stBattlesvrReq.stReq.construct(25L);
		JALBEREN.CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 25, msgBody);
	}

	/// <summary>
	/// Only enter-view data applied directly is counted in enterNumInOneFrame. Data sent to the
	/// buffer is not counted here.
	/// </summary>
	private void BattleSVREnterViewResponse(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		if (this.BattleIsReady())
		{
			NetSyncMessage.enterNumInOneFrame = NetSyncMessage.enterNumInOneFrame + 1;
			Moba.BattleUitls.CurrentBattle.Creator.NotifyEnterView(res.stRes.stEnterViewRes);
		}
		else
		{
			this.AddMsgToBuff(25, res, 0);
		}
	}

	/// <summary>
	/// The caller's winType is sent as the end reason for sub-message 8.
	/// </summary>
	public void BattleSVREndRequest(int winType)
	{
		MOBAProtocol.CSMsgReqBodyUnion msgBody = JALBEREN.CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
		msgBody.stBattlesvrReq.construct();
		msgBody.stBattlesvrReq.stCookie.iSubMsgID = 8;
		msgBody.stBattlesvrReq.stReq.construct(8L);
		msgBody.stBattlesvrReq.stReq.stEndMatchReq.construct();
		msgBody.stBattlesvrReq.stReq.stEndMatchReq.iEndReason = winType;
		JALBEREN.CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 8, msgBody);
	}

	/// <summary>
	/// When the battle is ready, the attribute change goes to the Creator and is recorded as a hero
	/// skill message. Otherwise the response is buffered under tag 26.
	/// </summary>
	public void BattleSVRAttrChangeNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		if (this.BattleIsReady())
		{
			Moba.BattleUitls.CurrentBattle.Creator.AttrChangeNotify(res.stRes.stAttrChangeNotify);
			CNetMsgInfo.ROLE_TYPE role_type = CNetMsgInfo.ROLE_TYPE.RTYPE_HERO;
			CNetMsgInfo.AddMsgInfo(role_type, CNetMsgInfo.ACT_TYPE.ATYPE_SKILL, false);
		}
		else
		{
			this.AddMsgToBuff(26, res, 0);
		}
	}

	/// <summary>
	/// The ready check is inverted here, and a not-ready battle buffers the response under tag 32.
	/// When ready, an object ID with no matching actor is dropped silently and is not buffered.
	/// </summary>
	public void BattleSVRMoveSpeedNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		if (!this.BattleIsReady())
		{
			this.AddMsgToBuff(32, res, 0);
		}
		else
		{
			int iObjID = res.stRes.stMoveSpeedNotify.iObjID;
			int iSpeed = res.stRes.stMoveSpeedNotify.iSpeed;
			Moba.BattleActor battleActor = Moba.ActorContainerImp.GetInst().FindActor(iObjID);
			if (battleActor == null)
			{
				return;
			}
			battleActor.mRunBehavior.OnSpeedChanged(iSpeed);
			// Role type 1 means the actor is a hero, and 0 means any other actor type.
			CNetMsgInfo.ROLE_TYPE role_type = (CNetMsgInfo.ROLE_TYPE)((battleActor.ActorType == (int)Moba.BattleActorType.BattleActorTypeHero) ? 1 : 0);
			CNetMsgInfo.AddMsgInfo(role_type, CNetMsgInfo.ACT_TYPE.ATYPE_SKILL, false);
		}
	}

	/// <summary>
	/// The server identifies the flow to break by its flowSeqId, the skill instance ID (sent as
	/// iSeq) and the skill ID.
	/// </summary>
	public void BattleSVRBreakSkill(int objId, Moba.Skill.SkillFlowHandle skillFlow)
	{
		MOBAProtocol.CSMsgReqBodyUnion msgBody = JALBEREN.CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
		msgBody.stBattlesvrReq.construct();
		msgBody.stBattlesvrReq.stCookie.iSubMsgID = 30;
		msgBody.stBattlesvrReq.stReq.construct(30L);
		msgBody.stBattlesvrReq.stReq.stSpellBreakReq.construct();
		msgBody.stBattlesvrReq.stReq.stSpellBreakReq.iObjID = objId;
		msgBody.stBattlesvrReq.stReq.stSpellBreakReq.iFlowSeqId = skillFlow.flow.flowSeqId;
		msgBody.stBattlesvrReq.stReq.stSpellBreakReq.iSeq = skillFlow.flow.skillInfo.iInstId;
		msgBody.stBattlesvrReq.stReq.stSpellBreakReq.iSpellID = skillFlow.flow.skillData.iSkillId;
		JALBEREN.CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 30, msgBody);
	}

	/// <summary>
	/// A reply for a missing actor, or for a flow that is no longer playing, queues nothing. A
	/// valid flow is not broken here; instead a BreakSkillSyncCmd is pushed to the shared sync
	/// command queue.
	/// </summary>
	public void BattleSVRBreakSkillResponse(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		MOBAProtocol.CSSpellBreakNotify stSpellBreakNotify = res.stRes.stSpellBreakNotify;
		if (!this.BattleIsReady())
		{
			this.AddMsgToBuff(31, res, 0);
		}
		else
		{
			Moba.BattleActor battleActor = Moba.ActorContainerImp.GetInst().FindActor(stSpellBreakNotify.iObjID);
			if (battleActor != null)
			{
				Moba.Skill.SkillFlowHandle playingFlowBySeqId = battleActor.behavior.container.GetPlayingFlowBySeqId(stSpellBreakNotify.iFlowSeqId);
				if (!playingFlowBySeqId.IsValid())
				{
					return;
				}
				Moba.BreakSkillSyncCmd value = Moba.BreakSkillSyncCmd.CreateCmd(battleActor.behavior.logicMovement, playingFlowBySeqId, false);
				Moba.SyncCmdProxy.Inst.mSyncCmd.NetPushCmd(value);
				CNetMsgInfo.ROLE_TYPE role_type = (CNetMsgInfo.ROLE_TYPE)((battleActor.actorInfo.battleActor.ActorType == (int)Moba.BattleActorType.BattleActorTypeHero) ? 1 : 0);
				CNetMsgInfo.AddMsgInfo(role_type, CNetMsgInfo.ACT_TYPE.ATYPE_SKILL, false);
			}
		}
	}

	/// <summary>
	/// The target count is arrayCount capped at the capacity of TargetID. For example, 12 actors
	/// against a capacity of 10 sends the first 10. The array is read by arrayCount, not by its own
	/// length, so it must hold at least that many entries up to the cap.
	/// </summary>
	public void MagicFieldTrigger(int instID, int buffResID, ZennoNo.ActorInfo[] actorArray, int arrayCount)
	{
		MOBAProtocol.CSMsgReqBodyUnion msgBody = JALBEREN.CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
		msgBody.stBattlesvrReq.construct();
		msgBody.stBattlesvrReq.stCookie.iSubMsgID = 34;
		msgBody.stBattlesvrReq.stReq.construct(34L);
		msgBody.stBattlesvrReq.stReq.stTriggerMagicFieldReq.construct();
		msgBody.stBattlesvrReq.stReq.stTriggerMagicFieldReq.iBuffID = buffResID;
		msgBody.stBattlesvrReq.stReq.stTriggerMagicFieldReq.iObjID = instID;
		int num = arrayCount;
		if (num > msgBody.stBattlesvrReq.stReq.stTriggerMagicFieldReq.TargetID.Length)
		{
			num = msgBody.stBattlesvrReq.stReq.stTriggerMagicFieldReq.TargetID.Length;
		}
		msgBody.stBattlesvrReq.stReq.stTriggerMagicFieldReq.bTargetNum = (byte)num;
		for (int i = 0; i < num; i++)
		{
			msgBody.stBattlesvrReq.stReq.stTriggerMagicFieldReq.TargetID[i] = actorArray[i].battleActor.ActorId;
		}
		JALBEREN.CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 34, msgBody);
	}

	/// <summary>
	/// Same capping and filling as MagicFieldTrigger, sent as sub-message 35.
	/// </summary>
	public void MagicFieldLeave(int instID, int buffResID, ZennoNo.ActorInfo[] actorArray, int arrayCount)
	{
		MOBAProtocol.CSMsgReqBodyUnion msgBody = JALBEREN.CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
		msgBody.stBattlesvrReq.construct();
		msgBody.stBattlesvrReq.stCookie.iSubMsgID = 35;
		msgBody.stBattlesvrReq.stReq.construct(35L);
		msgBody.stBattlesvrReq.stReq.stLeaveMagicFieldReq.construct();
		msgBody.stBattlesvrReq.stReq.stLeaveMagicFieldReq.iBuffID = buffResID;
		msgBody.stBattlesvrReq.stReq.stLeaveMagicFieldReq.iObjID = instID;
		int num = arrayCount;
		if (num > msgBody.stBattlesvrReq.stReq.stLeaveMagicFieldReq.TargetID.Length)
		{
			num = msgBody.stBattlesvrReq.stReq.stLeaveMagicFieldReq.TargetID.Length;
		}
		msgBody.stBattlesvrReq.stReq.stLeaveMagicFieldReq.bTargetNum = (byte)num;
		for (int i = 0; i < num; i++)
		{
			msgBody.stBattlesvrReq.stReq.stLeaveMagicFieldReq.TargetID[i] = actorArray[i].battleActor.ActorId;
		}
		JALBEREN.CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 35, msgBody);
	}

	/// <summary>
	/// Nothing is sent unless the PVP connection is ns_Connected. This check is also what ends the
	/// chain that BattleSVRPingResponse restarts after every reply.
	/// </summary>
	public void BattleSVRPingRequest(int seqId, int backServer)
	{
		if (JALBEREN.CoreEntry.NetConnect.GetPVPNetWorkStatus() != JALBEREN.NETSTATE.ns_Connected)
		{
			return;
		}
		MOBAProtocol.CSMsgReqBodyUnion msgBody = JALBEREN.CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
		msgBody.stBattlesvrReq.construct();
		msgBody.stBattlesvrReq.stCookie.iSubMsgID = 36;
		msgBody.stBattlesvrReq.stReq.construct(36L);
		// The sequence number travels in iReserver and returns in the reply's iReserver.
		msgBody.stBattlesvrReq.stReq.stPingReq.iReserver = seqId;
		msgBody.stBattlesvrReq.stReq.stPingReq.iBackServer = backServer;
		JALBEREN.CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 36, msgBody);
	}

	/// <summary>
	/// Packs the revive type, target object and both consume amounts into sub-message 53.
	/// </summary>
	public void BattleSVRPVEReviveRequest(int type, int objId, int consumeMoney, int consumeValue)
	{
		MOBAProtocol.CSMsgReqBodyUnion msgBody = JALBEREN.CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
		msgBody.stBattlesvrReq.construct();
		msgBody.stBattlesvrReq.stCookie.iSubMsgID = 53;
		msgBody.stBattlesvrReq.stReq.construct(53L);
		msgBody.stBattlesvrReq.stReq.stRevivalReq.iType = type;
		msgBody.stBattlesvrReq.stReq.stRevivalReq.iObjID = objId;
		msgBody.stBattlesvrReq.stReq.stRevivalReq.iConsumeMoney = consumeMoney;
		msgBody.stBattlesvrReq.stReq.stRevivalReq.iConsumeValue = consumeValue;
		JALBEREN.CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 53, msgBody);
	}

	public void BattleSVRPVEReviveRes(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		MOBAProtocol.CSRevivalRes stRevivalRes = res.stRes.stRevivalRes;
		if (stRevivalRes != null)
		{
		}
	}

	/// <summary>
	/// Sub-message 70 carries no payload beyond the constructed union.
	/// </summary>
	public void BattleSVRPVECancelAllReviveReq()
	{
		MOBAProtocol.CSMsgReqBodyUnion msgBody = JALBEREN.CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
		msgBody.stBattlesvrReq.construct();
		msgBody.stBattlesvrReq.stCookie.iSubMsgID = 70;
		msgBody.stBattlesvrReq.stReq.construct(70L);
		JALBEREN.CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 70, msgBody);
	}

	/// <summary>
	/// Broadcasts the local receive time, the server's iInterTimeMS and the echoed sequence number,
	/// then records a heartbeat.
	/// </summary>
	public void BattleSVRPingResponse(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		MOBAProtocol.CSPingRes stPingRes = res.stRes.stPingRes;
		DateTime dateTime = DateTime.Now;
		Messenger.Broadcast<DateTime, int, int>("UIEvent_PING_RESPONSE", dateTime, stPingRes.iInterTimeMS, stPingRes.iReserver);
		JALBEREN.CoreEntry.NetConnect.PVPHeartTick();
		// The next ping goes out immediately with the same sequence number and backServer set to
		// 1. This method never increments the number.
		this.BattleSVRPingRequest(stPingRes.iReserver, 1);
	}

	/// <summary>
	/// The handler BattleSVRStatistics buffers under tag 38, not under this request's 106.
	/// </summary>
	public void BattleSVRStatisticsReq()
	{
		MOBAProtocol.CSMsgReqBodyUnion msgBody = JALBEREN.CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
		msgBody.stBattlesvrReq.construct();
		msgBody.stBattlesvrReq.stCookie.iSubMsgID = 106;
		msgBody.stBattlesvrReq.stReq.construct(106L);
		JALBEREN.CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 106, msgBody);
	}

	public void BattleSVRStatistics(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		if (this.BattleIsReady())
		{
			Moba.BattleUitls.CurrentBattle.Creator.StatisticsNotify(res.stRes.stBattleStatics);
		}
		else
		{
			this.AddMsgToBuff(38, res, 0);
		}
	}

	/// <summary>
	/// Sub-message 39 has no payload. BattleSVRSimInfoNotify buffers under tag 40.
	/// </summary>
	public void BattleSVRSimInfoRequest()
	{
		MOBAProtocol.CSMsgReqBodyUnion msgBody = JALBEREN.CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
		msgBody.stBattlesvrReq.construct();
		msgBody.stBattlesvrReq.stCookie.iSubMsgID = 39;
		msgBody.stBattlesvrReq.stReq.construct(39L);
		JALBEREN.CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 39, msgBody);
	}

	public void BattleSVRSimInfoNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		if (this.BattleIsReady())
		{
			Moba.BattleUitls.CurrentBattle.Creator.SimInfoNotify(res.stRes.stBattleSimInfoNotify);
		}
		else
		{
			this.AddMsgToBuff(40, res, 0);
		}
		// The message is recorded in CNetMsgInfo whether it was applied or buffered.
		CNetMsgInfo.ROLE_TYPE role_type = CNetMsgInfo.ROLE_TYPE.RTYPE_HERO;
		CNetMsgInfo.AddMsgInfo(role_type, CNetMsgInfo.ACT_TYPE.ATYPE_OTHER, false);
	}

	public void BattleSVREventNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		if (this.BattleIsReady())
		{
			Moba.BattleUitls.CurrentBattle.Creator.EventNotify(res.stRes.stBattleEventNotify);
		}
		else
		{
			this.AddMsgToBuff(46, res, 0);
		}
		// As with sim info, the statistics entry is added in both branches.
		CNetMsgInfo.AddMsgInfo(CNetMsgInfo.ROLE_TYPE.RTYPE_HERO, CNetMsgInfo.ACT_TYPE.ATYPE_OTHER, false);
	}

	/// <summary>
	/// An actor without an AI visual is skipped. A target ID of zero or below clears the network
	/// target.
	/// </summary>
	public void OnUpdateAITarget(Moba.BattleActor actor, int targetID)
	{
		Moba.ActorAIVisual actorAIVisual = actor.AIActorAIVisual;
		if (actorAIVisual == null)
		{
			return;
		}
		if (targetID > 0)
		{
			// A positive ID is resolved through FindActor and passed on without a null check.
			Moba.BattleActor targetActor = Moba.ActorContainerImp.GetInst().FindActor(targetID);
			actorAIVisual.OnUpdateNetTarget(targetActor);
		}
		else
		{
			actorAIVisual.OnUpdateNetTarget(null);
		}
	}

	/// <summary>
	/// Step 0 starts a new measurement series by clearing the minimum delay. Later steps keep the
	/// smallest delay seen so far.
	/// </summary>
	public void BattleSVRRTTRequest(int iObjId, int iSeq, int step = 0)
	{
		this.iTTStep = step;
		if (step == 0)
		{
			this.lMinDelay = 0L;
		}
		MOBAProtocol.CSMsgReqBodyUnion msgBody = JALBEREN.CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
		msgBody.stBattlesvrReq.construct();
		msgBody.stBattlesvrReq.stCookie.iSubMsgID = 47;
		msgBody.stBattlesvrReq.stReq.construct(47L);
		MOBAProtocol.CSRTTSetClockReq stRTTSetClockReq = msgBody.stBattlesvrReq.stReq.stRTTSetClockReq;
		stRTTSetClockReq.construct();
		stRTTSetClockReq.iObjID = iObjId;
		stRTTSetClockReq.iSeq = iSeq;
		// The send time is taken just before sending, so the measured round trip excludes the time
		// spent building the request.
		this.lTTRStart = DateTime.Now.Ticks;
		JALBEREN.CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 47, msgBody);
	}

	/// <summary>
	/// The server timestamp is applied on every reply. The delay is computed only while a send time
	/// is pending, as half the elapsed ticks. For example, round trips of 80 ms and 60 ms give
	/// 400000 and then 300000 ticks, so 300000 is kept.
	/// </summary>
	public void BattleSVRRTTResponse(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		MOBAProtocol.CSRTTSetClockRsp stRTTSetClockRsp = res.stRes.stRTTSetClockRsp;
		NetworkMessageMgr.SetServerTimestamp(stRTTSetClockRsp.iSec, stRTTSetClockRsp.iUsec);
		if (this.lTTRStart > 0L)
		{
			long ticks = DateTime.Now.Ticks;
			long num = (ticks - this.lTTRStart) / 2L;
			// Clearing the start time makes a duplicate reply skip the delay calculation.
			this.lTTRStart = 0L;
			// A value of 0 means no sample yet, so the first sample is always taken.
			if (this.lMinDelay == 0L || this.lMinDelay > num)
			{
				this.lMinDelay = num;
			}
			NetworkMessageMgr.SetNetworkDelay(this.lMinDelay);
			// Starting from step 0, follow-ups at steps 1, 2 and 3 give four samples in total. The
			// follow-ups send object ID 0 and sequence 0.
			if (this.iTTStep < 3)
			{
				this.BattleSVRRTTRequest(0, 0, this.iTTStep + 1);
			}
		}
	}

	public void BattleSVRRTTNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		MOBAProtocol.CSRTTAdjustNotify stRTTAdjustNotify = res.stRes.stRTTAdjustNotify;
		// Applies the server's deviation to the stored server timestamp.
		NetworkMessageMgr.AdjustServerTimestamp(stRTTAdjustNotify.iDeviation);
	}

	/// <summary>
	/// Packs the object, the skill ID and CapIndex into sub-message 44.
	/// </summary>
	public void BattleSVRSkillAddPointReq(int objID, int SkillID, int CapIndex)
	{
		MOBAProtocol.CSMsgReqBodyUnion msgBody = JALBEREN.CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
		msgBody.stBattlesvrReq.construct();
		msgBody.stBattlesvrReq.stCookie.iSubMsgID = 44;
		msgBody.stBattlesvrReq.stReq.construct(44L);
		MOBAProtocol.CSSpellLvlUpReq stSpellLvlUpReq = msgBody.stBattlesvrReq.stReq.stSpellLvlUpReq;
		stSpellLvlUpReq.construct();
		stSpellLvlUpReq.iObjID = objID;
		stSpellLvlUpReq.iSpellID = SkillID;
		stSpellLvlUpReq.iCapIndex = CapIndex;
		JALBEREN.CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 44, msgBody);
	}

	public void BattleSVRSkillAddPointRsponse(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		// A not-ready battle buffers the response under tag 45. Otherwise the level-up result goes
		// to the current battle's skill-point system.
		if (!this.BattleIsReady())
		{
			this.AddMsgToBuff(45, res, 0);
		}
		else
		{
			MOBAProtocol.CSSpellLvlUpRes stSpellLvlUpRes = res.stRes.stSpellLvlUpRes;
			Moba.BattleDriver.Instance.CurrentBattle.GetBattleSkillPtSystem().OnNetUseSkillPoint(stSpellLvlUpRes);
		}
	}

	/// <summary>
	/// This handler has no ready check and no buffering. It needs only a current battle, and the
	/// notification is dropped when none exists.
	/// </summary>
	public void BattleSVRBattleItemNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		MOBAProtocol.CSBattleItemNotify stBattleItemNotify = res.stRes.stBattleItemNotify;
		if (Moba.BattleUitls.CurrentBattle != null)
		{
			Moba.BattleUitls.CurrentBattle.GetBattlePropsSystem().OnRspBattleSVRItemNotify(stBattleItemNotify);
		}
	}

	/// <summary>
	/// Runs only when the battle is ready, and is never buffered.
	/// </summary>
	private void BattleSVRBattleOnlineNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		MOBAProtocol.CSPlayerOnlineStatusNotify stOnlineStatusNotify = res.stRes.stOnlineStatusNotify;
		if (this.BattleIsReady())
		{
			LOGHelper.Log(new object[]
			{
				"角色上下线:",
				stOnlineStatusNotify.ullRoleID.ToString(),
				stOnlineStatusNotify.iStatus.ToString()
			});
			Moba.BattleActor battleActor = Moba.ActorContainerImp.GetInst().FindActor(stOnlineStatusNotify.iObjID);
			if (battleActor != null)
			{
				// Status 0 adds an announcer entry for the actor with localized text and type2 6.
				// Other statuses are only logged.
				if (stOnlineStatusNotify.iStatus == 0)
				{
					Moba.killingAnnouncerInfo killingAnnouncerInfo = new Moba.killingAnnouncerInfo();
					killingAnnouncerInfo.tips = Localization.Get("Text_NetSyncMessage_3", new object[0]);
					killingAnnouncerInfo.type2 = 6;
					Moba.BattleUitls.CurrentBattle.AddKillingAnnouncerInfo(battleActor, null, killingAnnouncerInfo, -1);
				}
			}
		}
	}

	/// <summary>
	/// The alive list is applied only when the battle is ready. Otherwise it is discarded rather
	/// than buffered.
	/// </summary>
	private void BattleSVRBattleAliveListNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		MOBAProtocol.CSAliveList stAliveListNotify = res.stRes.stAliveListNotify;
		if (this.BattleIsReady())
		{
			LOGHelper.Log(new object[]
			{
				"AliveListNotify:",
				stAliveListNotify.iAliveNum.ToString()
			});
			Moba.BattleUitls.CurrentBattle.Creator.NotifyAliveList(stAliveListNotify.AliveList, stAliveListNotify.iAliveNum);
		}
	}

	/// <summary>
	/// Has no ready check. It needs a current battle with an event dispatcher and passes false
	/// along with the revival diamond cost.
	/// </summary>
	private void BattleSVRBattleAllDeadNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		MOBAProtocol.CSGroupDeathNotify stGroupDeathNotify = res.stRes.stGroupDeathNotify;
		if (stGroupDeathNotify == null)
		{
			return;
		}
		LOGHelper.Log(new object[]
		{
			"BattleSVRBattleAllDead count=",
			stGroupDeathNotify.iGroupDeathCnt.ToString()
		});
		LOGHelper.Log(new object[]
		{
			"BattleSVRBattleAllDead consum=",
			stGroupDeathNotify.iRevivalDiamond.ToString()
		});
		if (Moba.BattleUitls.CurrentBattle != null && Moba.BattleUitls.CurrentBattle.GetBattleActorEventDispatch() != null)
		{
			Moba.BattleUitls.CurrentBattle.GetBattleActorEventDispatch().OnAllDead(false, stGroupDeathNotify.iRevivalDiamond);
		}
	}

	private void BattleSVRHeroRevivalTimeNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		// A not-ready battle buffers the response under tag 165.
		if (this.BattleIsReady())
		{
			MOBAProtocol.CSHeroRevivalTimeNotify stHeroRevivalTimeNotify = res.stRes.stHeroRevivalTimeNotify;
			if (stHeroRevivalTimeNotify == null)
			{
				return;
			}
			if (Moba.BattleUitls.CurrentBattle != null && Moba.BattleUitls.CurrentBattle.GetBattleActorEventDispatch() != null)
			{
				Moba.BattleUitls.CurrentBattle.GetBattleActorEventDispatch().OnHeroRevivalTimeNotify(stHeroRevivalTimeNotify);
			}
		}
		else
		{
			this.AddMsgToBuff(165, res, 0);
		}
	}

	private void BattleWarmBattleInfoNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		if (this.BattleIsReady())
		{
			MOBAProtocol.CSWarmBattleInfoNotify stWarmBattleInfoNotify = res.stRes.stWarmBattleInfoNotify;
			if (stWarmBattleInfoNotify == null)
			{
				LOGHelper.LogError("BattleWarmBattleInfoNotify warmBattleInfoNotify is null");
				return;
			}
			Moba.Battle currentBattle = Moba.BattleUitls.CurrentBattle;
			if (currentBattle == null)
			{
				LOGHelper.LogError("BattleWarmBattleInfoNotify CurrentBattle is null");
				return;
			}
			Moba.BattleActor ownerControlledActor = Moba.BattleUitls.GetOwnerControlledActor();
			// The AI-change flag is true only when iIsWarmBattle is exactly 1. A not-ready battle
			// buffers the response under tag 166.
			Moba.BattleUitls.IsWarmBattleNeedToChangeAI = (stWarmBattleInfoNotify.iIsWarmBattle == 1);
			Moba.BattleUitls.WarmBattleNum = stWarmBattleInfoNotify.iNum;
		}
		else
		{
			this.AddMsgToBuff(166, res, 0);
		}
	}

	private void BattleSVRChallengeMainlandFinished(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		// The spell timestamp call runs first, even when the response is null.
		SpellActionTimeStamp.SpellActionResTime();
		if (res == null)
		{
			LOGHelper.LogError("[NetSyncMessage]:BattleSVRChallengeMainlandFinished res is null.");
			return;
		}
		if (res.stRes.stChallengeProgress == null)
		{
			LOGHelper.LogError("[NetSyncMessage]:BattleSVRChallengeMainlandFinished progress is null.");
			return;
		}
		// The room moves to the settle-accounts step only when challenge progress is present.
		JALBEREN.CoreEntry.gameContext.pvpLoginLogic.RoomStep = MOBAProtocol.RoomStepType.ROOMSTEP_SETTLEACCOUNTS;
	}

	private void BattleSVRChallengeMainlandID(MOBAProtocol.CSBattlesvrRes res, int errcode)
	{
		if (res == null)
		{
			LOGHelper.LogError("[NetSyncMessage]:BattleSVRChallengeMainlandID res is null.");
			return;
		}
		if (res.stRes.stChallengeMapRes == null)
		{
			LOGHelper.LogError("[NetSyncMessage]:BattleSVRChallengeMainlandID stChallengeMapRes is null.");
			return;
		}
	}

	/// <summary>
	/// Builds a new union instead of taking one from PVPGetMsgReqBody, and sends it through SendMsg
	/// with sub ID 0. A null request sends nothing.
	/// </summary>
	public void FinishPVPReq(MOBAProtocol.CSFinishPvpBattleReq req)
	{
		if (req != null)
		{
			MOBAProtocol.CSMsgReqBodyUnion msgBody = new MOBAProtocol.CSMsgReqBodyUnion();
			msgBody.stFinishPvpBattleReq = req;
			JALBEREN.CoreEntry.NetConnect.SendMsg(MOBAProtocol.CSMsgID.CS_MSGID_FINISHPVPBATTLE_REQ, 0, msgBody);
		}
	}

	/// <summary>
	/// userInfo must contain GameType, ConjurePattern and TargetPattern. A missing key or a name
	/// that Enum.Parse cannot match throws before anything is sent.
	/// </summary>
	public void SendConjurePattern(Dictionary<string, string> userInfo)
	{
		MobaResDBMeta.MainlandPlayType mainlandPlayType = (MobaResDBMeta.MainlandPlayType)((int)Enum.Parse(typeof(MobaResDBMeta.MainlandPlayType), userInfo["GameType"]));
		Moba.SystemSetingsConstant.ConjurePatternsType conjurePatternsType = (Moba.SystemSetingsConstant.ConjurePatternsType)((int)Enum.Parse(typeof(Moba.SystemSetingsConstant.ConjurePatternsType), userInfo["ConjurePattern"]));
		Moba.SystemSetingsConstant.ChangeTargetType changeTargetType = (Moba.SystemSetingsConstant.ChangeTargetType)((int)Enum.Parse(typeof(Moba.SystemSetingsConstant.ChangeTargetType), userInfo["TargetPattern"]));
		MOBAProtocol.CSMsgReqBodyUnion csmsgReqBodyUnion = new MOBAProtocol.CSMsgReqBodyUnion();
		csmsgReqBodyUnion.construct(210L);
		csmsgReqBodyUnion.stClientTlogDataReq.bType = 0;
		// Five parameters are reported: play type, conjure pattern, target pattern, and two click
		// counters.
		csmsgReqBodyUnion.stClientTlogDataReq.bParamNum = 5;
		csmsgReqBodyUnion.stClientTlogDataReq.ParamList[0] = (int)mainlandPlayType;
		csmsgReqBodyUnion.stClientTlogDataReq.ParamList[1] = (int)conjurePatternsType;
		csmsgReqBodyUnion.stClientTlogDataReq.ParamList[2] = (int)changeTargetType;
		csmsgReqBodyUnion.stClientTlogDataReq.ParamList[3] = Moba.BattleActorPicker.ClickSelectedActorCount;
		csmsgReqBodyUnion.stClientTlogDataReq.ParamList[4] = Moba.EnemyItem.EnemyQuickClick;
		// Both counters are reset after they are copied, so each report carries only the clicks
		// since the previous report.
		Moba.BattleActorPicker.ClickSelectedActorCount = 0;
		Moba.EnemyItem.EnemyQuickClick = 0;
		JALBEREN.CoreEntry.NetConnect.SendMsg(MOBAProtocol.CSMsgID.CS_MSGID_CLIENT_TLOG_DATA, 0, csmsgReqBodyUnion);
		LOGHelper.Log(string.Format("SendConjurePattern type = {0}, pattern = {1}", mainlandPlayType, conjurePatternsType));
	}
}
