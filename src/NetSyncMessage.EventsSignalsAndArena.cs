/*
 * Builds and sends client requests for battle telemetry, battle events, map and chat signals,
 * pausing, shop trades, buffs, praise and the async arena, and handles the matching battle-server
 * responses and notifies. Most battle-server requests follow one sequence: take a body from
 * PVPGetMsgReqBody, construct it, write the same sub-message number into the cookie, into
 * stReq.construct and into the PVPDirectSendMsg call, then fill the request fields. Several notify
 * handlers first check BattleIsReady and hand the message to AddMsgToBuff with a numeric tag when
 * the battle is not ready. Other handlers forward data to the current battle, its subsystems,
 * Messenger broadcasts or static caches.
 */
using Moba;
using System;
using System.Collections.Generic;
using JALBEREN;
	public partial class NetSyncMessage
	{
		/// <summary>
		/// Reads three optional counters from userInfo, sends them with the current room ID as a
		/// client log record of type 1, then logs what was sent. A missing key leaves its counter
		/// at 0, so an empty dictionary still sends a record of zeros plus the room ID.
		/// </summary>
		public void PVPBattleEventRequest(Dictionary<string, string> userInfo)
		{
			int loginLostSecond = 0;
			if (userInfo.ContainsKey("BattleSvr_Move_PoorNetwork"))
			{
				string tmp = userInfo["BattleSvr_Move_PoorNetwork"];
				loginLostSecond = GameGlobal.GlobalMethods.StringToInt(tmp);
			}
			int orderLostSecond = 0;
			if (userInfo.ContainsKey("BattleSvr_Skill_PoorNetwork"))
			{
				string tmp = userInfo["BattleSvr_Skill_PoorNetwork"];
				orderLostSecond = GameGlobal.GlobalMethods.StringToInt(tmp);
			}
			int reconnectbattleCnt = 0;
			if (userInfo.ContainsKey("BattleSvr_Reconnect"))
			{
				string tmp = userInfo["BattleSvr_Reconnect"];
				reconnectbattleCnt = GameGlobal.GlobalMethods.StringToInt(tmp);
			}
			// The 64-bit room ID is split into two 32-bit ints because ParamList holds ints: for a
			// room ID of 0x0000000500000007, highRoomID is 5 and lowRoomID is 7. The casts keep
			// raw bits, so a low half of 0xFFFFFFFF arrives as -1.
			int highRoomID = (int)(CoreEntry.gameContext.pvpLoginLogic.CurRoomID >> 32);
			int lowRoomID = (int)(CoreEntry.gameContext.pvpLoginLogic.CurRoomID & uint.MaxValue);
			MOBAProtocol.CSMsgReqBodyUnion cSMsgReqBodyUnion = new MOBAProtocol.CSMsgReqBodyUnion();
			cSMsgReqBodyUnion.construct(210L);
			cSMsgReqBodyUnion.stClientTlogDataReq.bType = 1;
			// bParamNum must match the number of ParamList slots filled below: five here, in the
			// order high ID, low ID, reconnect count, move value, skill value.
			cSMsgReqBodyUnion.stClientTlogDataReq.bParamNum = 5;
			cSMsgReqBodyUnion.stClientTlogDataReq.ParamList[0] = highRoomID;
			cSMsgReqBodyUnion.stClientTlogDataReq.ParamList[1] = lowRoomID;
			cSMsgReqBodyUnion.stClientTlogDataReq.ParamList[2] = (int)reconnectbattleCnt;
			cSMsgReqBodyUnion.stClientTlogDataReq.ParamList[3] = (int)loginLostSecond;
			cSMsgReqBodyUnion.stClientTlogDataReq.ParamList[4] = (int)orderLostSecond;
			CoreEntry.NetConnect.SendMsg(MOBAProtocol.CSMsgID.CS_MSGID_CLIENT_TLOG_DATA, 0, cSMsgReqBodyUnion);
			LOGHelper.Log(string.Format("[PVPBattleEventRequest] roomID = {0}, heightRoomID = {1}, lowRoomID = {2} movePoorNetwork = {3} battleSvrReconnect = {4} skillPoorNetwork = {5}", new object[]
			{
				CoreEntry.gameContext.pvpLoginLogic.CurRoomID,
				highRoomID,
				lowRoomID,
				loginLostSecond,
				reconnectbattleCnt,
				orderLostSecond
			}));
		}

		/// <summary>
		/// Same shape as PVPBattleEventRequest but sends record type 2 with six parameters: the
		/// split room ID followed by average, maximum and minimum FPS and the abnormal count. Each
		/// missing key becomes 0.
		/// </summary>
		public void PVPBattleFPSEventRequest(Dictionary<string, string> userInfo)
		{
			int averageFrame = 0;
			if (userInfo.ContainsKey("Avg_FPS"))
			{
				string tmp = userInfo["Avg_FPS"];
				averageFrame = GameGlobal.GlobalMethods.StringToInt(tmp);
			}
			int maximumFrame = 0;
			if (userInfo.ContainsKey("Max_FPS"))
			{
				string tmp = userInfo["Max_FPS"];
				maximumFrame = GameGlobal.GlobalMethods.StringToInt(tmp);
			}
			int minimumFrame = 0;
			if (userInfo.ContainsKey("Min_FPS"))
			{
				string tmp = userInfo["Min_FPS"];
				minimumFrame = GameGlobal.GlobalMethods.StringToInt(tmp);
			}
			int abnormalCnt = 0;
			if (userInfo.ContainsKey("Abnormal_FPS"))
			{
				string tmp = userInfo["Abnormal_FPS"];
				abnormalCnt = GameGlobal.GlobalMethods.StringToInt(tmp);
			}
			int highRoomID = (int)(CoreEntry.gameContext.pvpLoginLogic.CurRoomID >> 32);
			int lowRoomID = (int)(CoreEntry.gameContext.pvpLoginLogic.CurRoomID & uint.MaxValue);
			MOBAProtocol.CSMsgReqBodyUnion cSMsgReqBodyUnion = new MOBAProtocol.CSMsgReqBodyUnion();
			cSMsgReqBodyUnion.construct(210L);
			cSMsgReqBodyUnion.stClientTlogDataReq.bType = 2;
			cSMsgReqBodyUnion.stClientTlogDataReq.bParamNum = 6;
			cSMsgReqBodyUnion.stClientTlogDataReq.ParamList[0] = highRoomID;
			cSMsgReqBodyUnion.stClientTlogDataReq.ParamList[1] = lowRoomID;
			cSMsgReqBodyUnion.stClientTlogDataReq.ParamList[2] = (int)averageFrame;
			cSMsgReqBodyUnion.stClientTlogDataReq.ParamList[3] = (int)maximumFrame;
			cSMsgReqBodyUnion.stClientTlogDataReq.ParamList[4] = (int)minimumFrame;
			cSMsgReqBodyUnion.stClientTlogDataReq.ParamList[5] = (int)abnormalCnt;
			CoreEntry.NetConnect.SendMsg(MOBAProtocol.CSMsgID.CS_MSGID_CLIENT_TLOG_DATA, 0, cSMsgReqBodyUnion);
			LOGHelper.Log(string.Format("[PVPBattleFPSEventRequest] roomID = {0}, heightRoomID = {1}, lowRoomID = {2} avgFPS = {3} maxFPS = {4} minFPS = {5} abnormalFPS = {6}", new object[]
			{
				CoreEntry.gameContext.pvpLoginLogic.CurRoomID,
				highRoomID,
				lowRoomID,
				averageFrame,
				maximumFrame,
				minimumFrame,
				abnormalCnt
			}));
		}

		/// <summary>
		/// Asks the battle server to trigger one event. The request always carries exactly one
		/// entry (iEventNum is 1), so only astEventList[0] is filled, with the event type and the
		/// two optional parameters, which default to 0.
		/// </summary>
		public void PveSVREventRequest(int iEventID, MOBAProtocol.BattleEventType iEventType, int param1 = 0, int param2 = 0)
		{
			MOBAProtocol.CSMsgReqBodyUnion body = CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
			body.stBattlesvrReq.construct();
			body.stBattlesvrReq.stCookie.iSubMsgID = 83;
			body.stBattlesvrReq.stReq.construct(83L);
			body.stBattlesvrReq.stReq.stTriggerEventReq.iEventID = iEventID;
			body.stBattlesvrReq.stReq.stTriggerEventReq.iEventNum = 1;
			body.stBattlesvrReq.stReq.stTriggerEventReq.astEventList[0].iEventType = (int)iEventType;
			body.stBattlesvrReq.stReq.stTriggerEventReq.astEventList[0].iParam1 = param1;
			body.stBattlesvrReq.stReq.stTriggerEventReq.astEventList[0].iParam2 = param2;
			CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 83, body);
		}

		/// <summary>
		/// Passes every event ID in a trigger notify to the current battle's event trigger manager.
		/// It returns silently when the notify or the current battle is null. With iEventNum 0
		/// nothing happens, and an event is skipped if the manager is null at that moment.
		/// </summary>
		private void PveBattleEventResponse(MOBAProtocol.CSBattlesvrRes res, int errcode)
		{
			MOBAProtocol.CSTriggerEventNotify triggerNotify = res.stRes.stEventTriggerNotify;
			if (triggerNotify == null)
			{
				return;
			}
			Battle currentBattle = BattleUitls.CurrentBattle;
			if (currentBattle == null)
			{
				return;
			}
			for (int i = 0; i < triggerNotify.iEventNum; i++)
			{
				int iEventID = triggerNotify.EventList[i];
				// The manager is fetched again on every iteration rather than cached, so each
				// event sees whatever GetBattleEventTriggerMgr returns at that point.
				if (currentBattle.GetBattleEventTriggerMgr() != null)
				{
					currentBattle.GetBattleEventTriggerMgr().OnSysSrvEvent(iEventID);
				}
			}
		}

		/// <summary>
		/// Only logs the fields of a challenge hero-death notify; it changes no game state. A null
		/// response or a null stChallengeHeroDie is logged as an error and ends the method.
		/// </summary>
		private void BattleSVRChallengeHeroDead(MOBAProtocol.CSBattlesvrRes res, int errcode)
		{
			if (res == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRChallengeHeroDead res is null.");
				return;
			}
			if (res.stRes.stChallengeHeroDie == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRChallengeHeroDead stChallengeHeroDie is null.");
				return;
			}
			LOGHelper.Log(new object[]
			{
				"BattleSVRChallengeHeroDead heroID=",
				res.stRes.stChallengeHeroDie.iObjID.ToString()
			});
			LOGHelper.Log(new object[]
			{
				"BattleSVRChallengeHeroDead ConsumeMoney=",
				res.stRes.stChallengeHeroDie.iConsumeMoney.ToString()
			});
			LOGHelper.Log(new object[]
			{
				"BattleSVRChallengeHeroDead ConsumeValue=",
				res.stRes.stChallengeHeroDie.iConsumeValue.ToString()
			});
			LOGHelper.Log(new object[]
			{
				"BattleSVRChallengeHeroDead CurRevivalCnt=",
				res.stRes.stChallengeHeroDie.iCurRevivalCnt.ToString()
			});
			LOGHelper.Log(new object[]
			{
				"BattleSVRChallengeHeroDead MaxRevivalCnt=",
				res.stRes.stChallengeHeroDie.iMaxRevivalCnt.ToString()
			});
			LOGHelper.Log(new object[]
			{
				"BattleSVRChallengeHeroDead TeamRevivalCnt=",
				res.stRes.stChallengeHeroDie.iTeamRevivalCnt.ToString()
			});
		}

		/// <summary>
		/// Only logs the fields of a challenge whole-group death notify, with the same null guards
		/// and error logging as BattleSVRChallengeHeroDead.
		/// </summary>
		private void BattleSVRBattleChallengeAllDeadNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
		{
			if (res == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleChallengeAllDeadNotify res is null.");
				return;
			}
			if (res.stRes.stChallengeGroupDie == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleChallengeAllDeadNotify stChallengeGroupDie is null.");
				return;
			}
			LOGHelper.Log(new object[]
			{
				"BattleSVRBattleChallengeAllDeadNotify time=",
				res.stRes.stChallengeGroupDie.iFailTime.ToString()
			});
			LOGHelper.Log(new object[]
			{
				"BattleSVRBattleChallengeAllDeadNotify maxCount=",
				res.stRes.stChallengeGroupDie.iMaxRevivalCnt.ToString()
			});
			LOGHelper.Log(new object[]
			{
				"BattleSVRBattleChallengeAllDeadNotify curCount=",
				res.stRes.stChallengeGroupDie.iCurRevivalCnt.ToString()
			});
			LOGHelper.Log(new object[]
			{
				"BattleSVRBattleChallengeAllDeadNotify moneyType=",
				res.stRes.stChallengeGroupDie.iConsumeMoney.ToString()
			});
			LOGHelper.Log(new object[]
			{
				"BattleSVRBattleChallengeAllDeadNotify moneyCount=",
				res.stRes.stChallengeGroupDie.iConsumeValue.ToString()
			});
		}

		/// <summary>
		/// Sends a battle signal on behalf of a given actor. The actor ID is widened to ulong
		/// through long, so a negative ID such as -5 becomes 0xFFFFFFFFFFFFFFFB;
		/// BattleSVRBattleSignalNotify casts it back to int and recovers -5. roleId fills the
		/// target object field and defaults to 0.
		/// </summary>
		public void BattleSVRBattleSignalReqByActor(int actorId, int type, int x, int y, int roleId = 0)
		{
			MOBAProtocol.CSMsgReqBodyUnion body = CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
			body.stBattlesvrReq.construct();
			body.stBattlesvrReq.stCookie.iSubMsgID = 103;
			body.stBattlesvrReq.stReq.construct(103L);
			body.stBattlesvrReq.stReq.stBattleCmdSignalReq.iSignalType = type;
			body.stBattlesvrReq.stReq.stBattleCmdSignalReq.iTargetObjID = roleId;
			body.stBattlesvrReq.stReq.stBattleCmdSignalReq.X = x;
			body.stBattlesvrReq.stReq.stBattleCmdSignalReq.Y = y;
			body.stBattlesvrReq.stReq.stBattleCmdSignalReq.ullSendRoleID = (ulong)((long)actorId);
			CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, MOBAProtocol.CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SIGNAL_REQ, body);
		}

		/// <summary>
		/// Sends a signal as the locally controlled actor. Nothing is sent when there is no such
		/// actor or it is marked invalid.
		/// </summary>
		public void BattleSVRBattleSignalReq(int type, int x, int y, int roleId = 0)
		{
			BattleActor ownerActor = BattleUitls.GetOwnerControlledActor();
			if (ownerActor == null || ownerActor.IsInvalid)
			{
				return;
			}
			this.BattleSVRBattleSignalReqByActor(ownerActor.ActorId, type, x, y, roleId);
		}

		/// <summary>
		/// Sends a signal with zero coordinates and no target field set, identifying the sender by
		/// RoleInfoCache.playerID rather than an actor ID.
		/// </summary>
		public void BattleSVRRoomSingalReq(int type)
		{
			MOBAProtocol.CSMsgReqBodyUnion body = CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
			body.stBattlesvrReq.construct();
			body.stBattlesvrReq.stCookie.iSubMsgID = 103;
			body.stBattlesvrReq.stReq.construct(103L);
			body.stBattlesvrReq.stReq.stBattleCmdSignalReq.iSignalType = type;
			body.stBattlesvrReq.stReq.stBattleCmdSignalReq.X = 0;
			body.stBattlesvrReq.stReq.stBattleCmdSignalReq.Y = 0;
			body.stBattlesvrReq.stReq.stBattleCmdSignalReq.ullSendRoleID = RoleInfoCache.playerID;
			CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, MOBAProtocol.CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SIGNAL_REQ, body);
		}

		/// <summary>
		/// Role ID 0 is ignored. m_TempRoleIDList is a shared field that is cleared and refilled on
		/// each call, so at send time it holds only this one role ID. The reply is delivered to
		/// BackIcon.
		/// </summary>
		public void UpdatePlayerName(ulong roleID)
		{
			if (roleID == 0uL)
			{
				return;
			}
			this.m_TempRoleIDList.Clear();
			this.m_TempRoleIDList.Add(roleID);
			CoreEntry.gameContext.OtherPlayersInfoMgr.SendQueryPlayerSimroleNotExist(this.m_TempRoleIDList, new OtherPlayersInfoMgr.QuerySimroleCallback(this.BackIcon));
		}

		public void BackIcon(MOBAProtocol.CSPlayerSimRoleRes simRoleRes)
		{
			// A reply with no players ends here, so astPlayerList[0] is only read when bPlayerNum
			// is at least 1.
			if (simRoleRes.bPlayerNum <= 0)
			{
				return;
			}
			string heroName = GameDataMgr.GetDBString(simRoleRes.astPlayerList[0].stSimBaseInfo.szName, false);
		}

		/// <summary>
		/// Routes a signal notify by its type. Types 101 through 199 go to the fast-chat broadcast
		/// at any time, even before the battle is ready. All other types are handed to AddMsgToBuff
		/// with tag 104 while the battle is not ready. Once it is ready they are ignored in
		/// observer mode and otherwise turned into map-point and player-signal broadcasts.
		/// </summary>
		private void BattleSVRBattleSignalNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
		{
			if (res == null || res.stRes == null || res.stRes.stBattleCmdSignalNotify == null)
			{
				return;
			}
			if (res.stRes.stBattleCmdSignalNotify.iSignalType >= 101 && res.stRes.stBattleCmdSignalNotify.iSignalType <= 199)
			{
				Messenger.Broadcast<MOBAProtocol.CSBattleCmdSignal>("UI_FASTCHAT_RECEIVE_NEW", res.stRes.stBattleCmdSignalNotify);
			}
			else
			{
				if (!this.BattleIsReady())
				{
					this.AddMsgToBuff(104, res, 0);
					return;
				}
				if (!BattleUitls.IsObMode())
				{
					int iSignalType = res.stRes.stBattleCmdSignalNotify.iSignalType;
					// Types 300 and 301 and types 22 to 24 add a map point at the notify's X and
					// Y. Any other type in this branch adds no map point but can still produce the
					// AddPlayerSignal broadcast below.
					if (iSignalType == 300 || iSignalType == 301)
					{
						Messenger.Broadcast<int, int, int>("AddMapSignalPoint", iSignalType, res.stRes.stBattleCmdSignalNotify.X, res.stRes.stBattleCmdSignalNotify.Y);
					}
					if (iSignalType >= 22 && iSignalType <= 24)
					{
						Messenger.Broadcast<int, int, int>("AddMapSignalPoint", iSignalType, res.stRes.stBattleCmdSignalNotify.X, res.stRes.stBattleCmdSignalNotify.Y);
					}
					// The sender field is cast from ulong to int, which keeps only its low 32
					// bits. That matches the actor IDs written by BattleSVRBattleSignalReqByActor.
					BattleActor fromActor = ActorContainerImp.GetInst().FindActor((int)res.stRes.stBattleCmdSignalNotify.ullSendRoleID);
					BattleActor toActor = ActorContainerImp.GetInst().FindActor(res.stRes.stBattleCmdSignalNotify.iTargetObjID);
					// Only the sender actor must exist. toActor may be null and is passed on as
					// is, together with the raw target object ID.
					if (fromActor != null)
					{
						Messenger.Broadcast<BattleActor, BattleActor, int, int>("AddPlayerSignal", fromActor, toActor, iSignalType, res.stRes.stBattleCmdSignalNotify.iTargetObjID);
					}
				}
			}
		}

		/// <summary>
		/// Logs challenge monster-score values. The readiness check comes before the null checks,
		/// so while the battle is not ready any response is handed to AddMsgToBuff with tag 100
		/// without being inspected.
		/// </summary>
		private void BattleSVRBattleChallengeMonsterScoreNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
		{
			if (!this.BattleIsReady())
			{
				this.AddMsgToBuff(100, res, 0);
				return;
			}
			if (res == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleChallengeMonsterScoreNotify res is null.");
				return;
			}
			if (res.stRes.stMonsterIntegralNotify == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleChallengeMonsterScoreNotify stMonsterIntegralNotify is null.");
				return;
			}
			LOGHelper.Log(new object[]
			{
				"BattleSVRBattleChallengeMonsterScoreNotify allscore=",
				res.stRes.stMonsterIntegralNotify.iChallengeIntegral.ToString()
			});
			LOGHelper.Log(new object[]
			{
				"BattleSVRBattleChallengeMonsterScoreNotify combo=",
				res.stRes.stMonsterIntegralNotify.iComboCnt.ToString()
			});
			LOGHelper.Log(new object[]
			{
				"BattleSVRBattleChallengeMonsterScoreNotify iComboIntegral=",
				res.stRes.stMonsterIntegralNotify.iComboIntegral.ToString()
			});
		}

		/// <summary>
		/// Handles a death-drop notify. While the battle is not ready the message is handed to
		/// AddMsgToBuff with tag 101. Once ready, every notify with drop data goes to the battle
		/// record system. A gold popup is then shown over the local player's own actor for each
		/// matching drop entry.
		/// </summary>
		private void BattleSVRBattleActorDeadDropNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
		{
			if (!this.BattleIsReady())
			{
				this.AddMsgToBuff(101, res, 0);
				return;
			}
			if (res == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleActorDeadDropNotify res is null.");
				return;
			}
			if (res.stRes.stActorDieDropNotify == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleActorDeadDropNotify stActorDieDropNotify is null.");
				return;
			}
			MOBAProtocol.CreatureDropData pkCreatureDropData = res.stRes.stActorDieDropNotify.stDropData;
			if (pkCreatureDropData == null)
			{
				return;
			}
			// This record call is made before any actor lookup, so it happens even when the dead
			// actor or the local actor cannot be found.
			if (BattleUitls.CurrentBattle != null && BattleUitls.CurrentBattle.BattleRecordSystem() != null)
			{
				BattleUitls.CurrentBattle.BattleRecordSystem().OnDropWaveEffect(res.stRes.stActorDieDropNotify.iObjID, pkCreatureDropData);
			}
			BattleActor targetActor = ActorContainerImp.GetInst().FindActor(res.stRes.stActorDieDropNotify.iObjID);
			BattleActor focusActor = BattleUitls.GetOwnerControlledActor();
			if (focusActor != null && !focusActor.IsInvalid && targetActor != null)
			{
				// Popups are only produced when the dead actor's ActorType is 5 or 2. Within those
				// drops only entries whose bType is 3 count; their dwID is shown as the amount,
				// cast to int.
				if (targetActor.ActorType == 5 || targetActor.ActorType == 2)
				{
					// The loop is bounded by bDropNum, not by the array length, so only the first
					// bDropNum entries of astDropData are read.
					for (int i = 0; i < res.stRes.stActorDieDropNotify.stDropData.bDropNum; i++)
					{
						MOBAProtocol.CreatureDropDataOne dropOne = res.stRes.stActorDieDropNotify.stDropData.astDropData[i];
						if (dropOne.bType == 3)
						{
							uint iRoldGold = dropOne.stDropDataOne.dwID;
							// The popup is shown on the local controlled actor's head info, not on
							// the dead actor's, and is skipped when that head info is null.
							if (focusActor.actorInfo.headInfo != null)
							{
								focusActor.actorInfo.headInfo.popEmitter.PopupGlodText(focusActor.actorInfo, string.Empty, (int)iRoldGold, UnityEngine.Color.white, 0f, 0f);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Requests a pause in one of two ways. With isImmSend, a body from PVPGetMsgReqBody is
		/// sent at once through PVPDirectSendMsg. Otherwise a fresh union is built with
		/// construct(13L), its inner request is constructed with sub-message 109, and it goes
		/// through PVPSendMsg. Both paths write the log line at the end.
		/// </summary>
		public void BattleSVRBattlePauseReq(bool isImmSend = false)
		{
			if (isImmSend)
			{
				MOBAProtocol.CSMsgReqBodyUnion cSMsgReqBodyUnion = CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
				cSMsgReqBodyUnion.stBattlesvrReq.construct();
				cSMsgReqBodyUnion.stBattlesvrReq.stCookie.iSubMsgID = 109;
				CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 109, cSMsgReqBodyUnion);
			}
			else
			{
				MOBAProtocol.CSMsgReqBodyUnion cSMsgReqBodyUnion = new MOBAProtocol.CSMsgReqBodyUnion();
				cSMsgReqBodyUnion.construct(13L);
				cSMsgReqBodyUnion.stBattlesvrReq.construct();
				cSMsgReqBodyUnion.stBattlesvrReq.stCookie.iSubMsgID = 109;
				cSMsgReqBodyUnion.stBattlesvrReq.stReq.construct(109L);
				CoreEntry.NetConnect.PVPSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 109, cSMsgReqBodyUnion);
			}
			LOGHelper.Log("[NetSyncMessage]:BattleSVRBattlePauseReq ...");
		}

		/// <summary>
		/// Only logs the iTime field of the pause response; null response or sub-response is logged
		/// as an error.
		/// </summary>
		private void BattleSVRBattlePauseMatchRsp(MOBAProtocol.CSBattlesvrRes res, int errcode)
		{
			if (res == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattlePauseMatchRsp res is null.");
				return;
			}
			if (res.stRes.stPauseMatchRes == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattlePauseMatchRsp stPauseMatchRes is null.");
				return;
			}
			LOGHelper.Log(new object[]
			{
				"[NetSyncMessage]:BattleSVRBattlePauseMatchRsp ...outtime=",
				res.stRes.stPauseMatchRes.iTime.ToString()
			});
		}

		/// <summary>
		/// Sends the cancel-pause request, logs it, and then calls BattleSVRRTTRequest(0, 0, 0).
		/// The RTT call happens right after the send, whatever the server later answers.
		/// </summary>
		public void BattleSVRBattleCancelPauseReq()
		{
			MOBAProtocol.CSMsgReqBodyUnion body = CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
			body.stBattlesvrReq.construct();
			body.stBattlesvrReq.stCookie.iSubMsgID = 111;
			body.stBattlesvrReq.stReq.construct(111L);
			CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 111, body);
			LOGHelper.Log("[NetSyncMessage]:BattleSVRBattleCancelPauseReq ...");
			this.BattleSVRRTTRequest(0, 0, 0);
		}

		/// <summary>
		/// On a valid continue-match response this resumes the current battle. iReverse is divided
		/// by 1000 before being passed to OnBattlePause, so a value of 1500 becomes 1.5f. With no
		/// current battle it only logs.
		/// </summary>
		private void BattleSVRBattleCancelPauseRsp(MOBAProtocol.CSBattlesvrRes res, int errcode)
		{
			if (res == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleCancelPauseRsp res is null.");
				return;
			}
			if (res.stRes.stContinueMatchRes == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleCancelPauseRsp stContinueMatchRes is null.");
				return;
			}
			LOGHelper.Log(new object[]
			{
				"[NetSyncMessage]:BattleSVRBattleCancelPauseRsp ...detla=",
				res.stRes.stContinueMatchRes.iReverse.ToString()
			});
			if (BattleUitls.CurrentBattle != null)
			{
				BattleUitls.CurrentBattle.OnBattlePause(false, (float)res.stRes.stContinueMatchRes.iReverse / 1000f);
			}
			else
			{
				LOGHelper.Log("[NetSyncMessage]:BattleSVRBattleCancelPauseRsp Moba.BattleUitls.CurrentBattle is null. resumepause failed.");
			}
		}

		/// <summary>
		/// Pushes the four star states of a rating notify into the current battle's rating-point
		/// system, in the order pass, addition 1, addition 2, fail. A missing battle or system is
		/// logged as an error and nothing is updated.
		/// </summary>
		private void BattleSVRBattleRatingPointNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
		{
			if (res == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleRatingPointNotify res is null.");
				return;
			}
			if (res.stRes.stRatingPointNotify == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleRatingPointNotify stRatingPointNotify is null.");
				return;
			}
			if (BattleUitls.CurrentBattle != null)
			{
				BattleRatingPointSystem ratePointSystem = BattleUitls.CurrentBattle.GetBattleRatingPointSystem();
				if (ratePointSystem != null)
				{
					ratePointSystem.OnNetRefreshTaskStatePassStar(res.stRes.stRatingPointNotify.stPassStar);
					ratePointSystem.OnNetRefreshTaskStateAddStar1(res.stRes.stRatingPointNotify.stAdditionStar1);
					ratePointSystem.OnNetRefreshTaskStateAddStar2(res.stRes.stRatingPointNotify.stAdditionStar2);
					ratePointSystem.OnNetRefreshTaskStateFailStar(res.stRes.stRatingPointNotify.stFailStar);
				}
				else
				{
					LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleRatingPointNotify RatingPointSystem is null.");
				}
			}
			else
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleRatingPointNotify CurrentBattle is null.");
			}
		}

		/// <summary>
		/// Copies the notify's iTimeOffset, cast to int, into the UI data root's HDWaveTimeOffset.
		/// When the UI manager or its data root is unavailable the value is dropped and an error is
		/// logged.
		/// </summary>
		public void BattleSVRBattleQuickSpawnNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
		{
			if (res == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleQuickSpawnNotify res is null.");
				return;
			}
			if (res.stRes.stQuickSpawnNotify == null)
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleQuickSpawnNotify stQuickSpawnNotify is null.");
				return;
			}
			LOGHelper.Log(new object[]
			{
				"[NetSyncMessage]:BattleSVRBattleQuickSpawnNotify: offsettime = ",
				res.stRes.stQuickSpawnNotify.iTimeOffset.ToString()
			});
			if (JALBEREN.UIManager.Instance != null && JALBEREN.UIManager.Instance.DataRoot != null)
			{
				JALBEREN.UIManager.Instance.DataRoot.gamePlayData.HDWaveTimeOffset = (int)res.stRes.stQuickSpawnNotify.iTimeOffset;
			}
			else
			{
				LOGHelper.LogError("[NetSyncMessage]:BattleSVRBattleQuickSpawnNotify UIManager is null.");
			}
		}

		/// <summary>
		/// Sends an item trade request. It carries a sequence number taken from
		/// battleInfo.GetBuyArmCheckSeq and cast to uint, alongside the money check value, object
		/// ID and item ID.
		/// </summary>
		public void BattleSVRTradeArmRequest(byte tradeType, uint checkMoney, int objID, uint armId)
		{
			uint seq = (uint)CoreEntry.gameContext.battleInfo.GetBuyArmCheckSeq();
			MOBAProtocol.CSMsgReqBodyUnion body = CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
			body.stBattlesvrReq.construct();
			body.stBattlesvrReq.stCookie.iSubMsgID = 24;
			body.stBattlesvrReq.stReq.construct(24L);
			body.stBattlesvrReq.stReq.stTradeArmReq.bTradeType = tradeType;
			body.stBattlesvrReq.stReq.stTradeArmReq.dwCheckMoney = checkMoney;
			body.stBattlesvrReq.stReq.stTradeArmReq.iObjID = objID;
			body.stBattlesvrReq.stReq.stTradeArmReq.dwArmID = armId;
			body.stBattlesvrReq.stReq.stTradeArmReq.dwSeq = seq;
			CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 24, body);
		}

		/// <summary>
		/// Sends an attribute-item trade under sub-message 125. Unlike BattleSVRTradeArmRequest it
		/// sets no sequence number.
		/// </summary>
		public void BattleSVRTradeAttrArmRequest(byte tradeType, uint checkMoney, int objID, uint armId)
		{
			MOBAProtocol.CSMsgReqBodyUnion body = CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
			body.stBattlesvrReq.construct();
			body.stBattlesvrReq.stCookie.iSubMsgID = 125;
			body.stBattlesvrReq.stReq.construct(125L);
			body.stBattlesvrReq.stReq.stTradeAttrReq.bTradeType = tradeType;
			body.stBattlesvrReq.stReq.stTradeAttrReq.dwAttrArmID = armId;
			body.stBattlesvrReq.stReq.stTradeAttrReq.dwCheckMoney = checkMoney;
			body.stBattlesvrReq.stReq.stTradeAttrReq.iObjID = objID;
			CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 125, body);
		}

		/// <summary>
		/// Asks the battle server to add the buff described by iBuffDescId to object iObjId, under
		/// sub-message 93.
		/// </summary>
		public void PveSVRAddBuffRequest(int iObjId, int iBuffDescId)
		{
			MOBAProtocol.CSMsgReqBodyUnion body = CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
			body.stBattlesvrReq.construct();
			body.stBattlesvrReq.stCookie.iSubMsgID = 93;
			body.stBattlesvrReq.stReq.construct(93L);
			body.stBattlesvrReq.stReq.stAddBuffReq.iObjID = iObjId;
			body.stBattlesvrReq.stReq.stAddBuffReq.iBuffDescID = iBuffDescId;
			CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 93, body);
		}

		/// <summary>
		/// Builds a fresh union rather than a pooled battle body and sends it through SendMsg with
		/// sub-ID 0. The mainland ID 1915 and play type 12 are fixed; only the enemy role ID varies
		/// between calls.
		/// </summary>
		public void AsyncArenaEnterRequest(ulong ullEnemyRoleId)
		{
			MOBAProtocol.CSMsgReqBodyUnion body = new MOBAProtocol.CSMsgReqBodyUnion();
			body.construct(250L);
			body.stAsyncArenaEnterReq.wMainlandID = 1915;
			body.stAsyncArenaEnterReq.bPlayType = 12;
			body.stAsyncArenaEnterReq.ullEnemyRoleID = ullEnemyRoleId;
			CoreEntry.NetConnect.SendMsg(MOBAProtocol.CSMsgID.CS_MSGID_ASYNC_ARENA_ENTER_REQ, 0, body);
		}

		/// <summary>
		/// Forwards to the battle chat channel, tagged with the chat-response sub-message so the
		/// channel can tell it apart from a notify.
		/// </summary>
		public void BattleSVRChatResponse(MOBAProtocol.CSBattlesvrRes res, int errcode)
		{
			CoreEntry.gameContext.BattleChatChannel.OnChatMsg(MOBAProtocol.CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CHAT_RES, res, errcode);
		}

		/// <summary>
		/// Forwards to the battle chat channel, tagged with the chat-notify sub-message.
		/// </summary>
		public void BattleSVRChatNotify(MOBAProtocol.CSBattlesvrRes res, int errcode)
		{
			CoreEntry.gameContext.BattleChatChannel.OnChatMsg(MOBAProtocol.CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CHAT_NOTIFY, res, errcode);
		}

		/// <summary>
		/// Switches the global game type state to the async arena and copies the room ID, play
		/// type, mainland ID and URL bytes into the cached player battle info's PVE section,
		/// resetting the PVP match type to 0. The match broadcast only fires for a nonzero room ID.
		/// </summary>
		private void AsyncArenaEnterResponse(MOBAProtocol.CSAsyncArenaEnterRes stRes)
		{
			MobaGameType.mainLandType = (MobaResDBMeta.MainlandPlayType)stRes.bPlayType;
			MobaGameType.gameType = MobaGameType.GetGameType((MobaResDBMeta.MainlandPlayType)stRes.bPlayType);
			CoreEntry.instance.gameType = EGameType.AsyncArenaType;
			MOBAProtocol.PlayerBattleInfoCS playerBattleInfo = RoleInfoCache.PlayerBattleInfo;
			playerBattleInfo.stPVEInfo.ullRoomID = stRes.ullRoomID;
			playerBattleInfo.stPVEInfo.bPlayType = stRes.bPlayType;
			playerBattleInfo.stPVEInfo.iMainlandID = (int)stRes.wMainlandID;
			// Array.Copy copies szPvpUrl.Length elements and throws if szUrl is shorter than that.
			Array.Copy(stRes.szPvpUrl, playerBattleInfo.stPVEInfo.szUrl, stRes.szPvpUrl.Length);
			playerBattleInfo.stPVPInfo.iMatchType = 0;
			if (stRes.ullRoomID != 0uL)
			{
				Messenger.Broadcast<ulong, string>("Event_MatchRes", stRes.ullRoomID, GameDataMgr.GetDBString(stRes.szPvpUrl, false));
			}
		}

		public void AsyncArenaFinishRequest()
		{
		}

		/// <summary>
		/// Finishes an async arena battle. A paused arena battle is unpaused first, then the fight
		/// count, last fight time and rank caches are updated and the response is stored in
		/// BattleServerLogicCtrl.finishAsyncBattleRes. Last, the pause interface is disabled and
		/// the result is passed to the battle's evaluator when it is the async-arena kind.
		/// </summary>
		private void AsyncArenaFinishResponse(MOBAProtocol.CSAsyncArenaFinishRes stRes)
		{
			if (BattleUitls.IsArenaMode() && BattleUitls.CurrentBattle != null && BattleUitls.CurrentBattle is ArenaBattle)
			{
				ArenaBattle arena = (ArenaBattle)BattleUitls.CurrentBattle;
				if (arena.mIsPause)
				{
					BattleUitls.CurrentBattle.OnBattlePause(false, 0f);
				}
			}
			LOGHelper.Log("异步竞技场结束");
			OffLineArenaDataCache.PlayerOffLineArenaData.FightCount = stRes.wFightNum;
			OffLineArenaDataCache.PlayerOffLineArenaData.wLastFightTime = stRes.dwLastFightTime;
			RankDataCache.UpdateLocalTopAsynRank(stRes.iCurRank);
			BattleServerLogicCtrl.finishAsyncBattleRes = stRes;
			// The cache updates above happen even when there is no current battle; only the
			// interface and evaluator steps depend on one.
			if (BattleUitls.CurrentBattle != null)
			{
				UIManager.Instance.DisableInterface("OffLineArenaPause", false);
				BattleResultEvaluator evaluator = BattleUitls.CurrentBattle.GetResultEvaluator();
				if (evaluator is BattleAsyncArenaResultEvaluator)
				{
					BattleAsyncArenaResultEvaluator asyncEvaluator = (BattleAsyncArenaResultEvaluator)evaluator;
					if (asyncEvaluator != null)
					{
						asyncEvaluator.OnFinish(stRes);
					}
				}
			}
		}

		/// <summary>
		/// A nonzero errcode is logged and nothing is broadcast. On success the practice result is
		/// broadcast only when both the response and its stPracticeCmdRes are present.
		/// </summary>
		private void PracticeCmdResponse(MOBAProtocol.CSBattlesvrRes res, int errcode)
		{
			if (errcode != 0)
			{
				LOGHelper.LogError(new object[]
				{
					"[NetSyncMessage]PracticeCmdResponse:Server operation oailed! ErrerCode:",
					errcode
				});
				return;
			}
			if (res != null && res.stRes.stPracticeCmdRes != null)
			{
				Messenger.Broadcast<MOBAProtocol.CSPracticeCmdRes>("Event_CSPracticeRes", res.stRes.stPracticeCmdRes);
			}
		}

		/// <summary>
		/// Sends a praise request for a player under sub-message 191; sameTeam is sent as byte 1
		/// for true and 0 for false.
		/// </summary>
		public void BattleSVRDianZan(ulong roleId, bool sameTeam)
		{
			MOBAProtocol.CSMsgReqBodyUnion body = CoreEntry.NetConnect.PVPGetMsgReqBody(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ);
			body.stBattlesvrReq.construct();
			body.stBattlesvrReq.stCookie.iSubMsgID = 191;
			body.stBattlesvrReq.stReq.construct(191L);
			body.stBattlesvrReq.stReq.stPraiseMemberReq.ullPlayerID = roleId;
			body.stBattlesvrReq.stReq.stPraiseMemberReq.bIsSelfTeam = (byte)(sameTeam ? 1 : 0);
			CoreEntry.NetConnect.PVPDirectSendMsg(MOBAProtocol.CSMsgID.CS_MSGID_BATTLESVR_REQ, 191, body);
		}
	}
