/*
 * A single lazily built instance routes battle-server replies to handlers picked by sub id, and it
 * also listens for a few top-level replies of its own. Each battle-server reply comes in through
 * BattleSVRResponse, is pushed into m_msgCache, and then goes to the handler registered for the
 * sub id in its cookie. AddMsgToBuff stores a sub id, a reply and an error code in m_msgBuff.
 * Update, which runs once a frame, replays those entries through the same table once BattleIsReady
 * holds. Async arena and PVP finish replies skip the table.
 */
using System.Collections.Generic;
using JALBEREN;
using MOBAProtocol;

/// <summary>
/// The one NetSyncMessage of the program: hands each battle-server reply to its handler by sub
/// id, and keeps the notices that come before the battle is ready until it is.
/// </summary>
public partial class NetSyncMessage
{
	private static NetSyncMessage m_inst;
	/// <summary>
	/// Set back to 0 at the start of every Update, so any count kept in it covers at most one
	/// frame.
	/// </summary>
	private static int enterNumInOneFrame = 0;

	/// <summary>
	/// Filled once by the constructor through Register. Its keys are sub ids stored as ints, the
	/// form that the reply cookie and the buffered entries carry.
	/// </summary>
	private readonly Dictionary<int, ResponsePVPImp> m_responseHandlers = new Dictionary<int, ResponsePVPImp>();
	/// <summary>
	/// Entries wait here in arrival order until a frame in which BattleIsReady is true.
	/// </summary>
	private readonly List<CMsgBuff> m_msgBuff = new List<CMsgBuff>();
	/// <summary>
	/// Receives every reply that reaches BattleSVRResponse with a stResOK, whether or not a handler
	/// exists for it.
	/// </summary>
	private readonly NetSyncMsgCache m_msgCache = new NetSyncMsgCache();
	private readonly List<ulong> m_TempRoleIDList = new List<ulong>();
	private int iTTStep = 0;
	private long lMinDelay = 0L;
	private long lTTRStart = 0L;

	/// <summary>
	/// The first read builds the object, and the constructor is the only place where handlers and
	/// listeners are registered, so nothing is dispatched here until Inst has been read once.
	/// </summary>
	public static NetSyncMessage Inst
	{
		get
		{
			if (m_inst == null)
			{
				m_inst = new NetSyncMessage();
			}
			return m_inst;
		}
	}

	/// <summary>
	/// Private, so Inst is the only way to build it and the listeners below are added to
	/// NetMsgReponse just once.
	/// </summary>
	private NetSyncMessage()
	{
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_FINISH_LOADMAP, BattleSVRFinishLoadMapResponse);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_MATCHSTART_NOTIFY, BattleSVRStartResponse);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_MATCHEND_NOTIFY, BattleSVREndResponse);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_ROOMTEAM_QUERY, BattleSVRTeamResponse);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_PATH_NOTIFY, BattleSVRMovePathResponse);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_STOP_NOTIFY, BattleSVRStopResponse);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_MOVESEQ_NOTIFY, BattleSVRMoveSeqNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SKILLMOVE_NOTIFY, BattleSVRSkillMoveNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_FLASHMOVE_NOTIFY, BattleSVRSkillFlashNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_ENTERVIEW, BattleSVREnterViewResponse);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_ATTRCHANGE_NOTIFY, BattleSVRAttrChangeNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPELLBREAK_NOTIFY, BattleSVRBreakSkillResponse);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_MOVESPEED_NOTIFY, BattleSVRMoveSpeedNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_PING_RES, BattleSVRPingResponse);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_STATISTICS_NOTIFY, BattleSVRStatistics);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SIMINFO_NOTIFY, BattleSVRSimInfoNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPELLLVLUP_RES, BattleSVRSkillAddPointRsponse);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_EVENT_NOTIFY, BattleSVREventNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_RTT_SETCLOCK_RES, BattleSVRRTTResponse);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_RTT_ADJUST_NOTIFY, BattleSVRRTTNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_REVIVAL_RES, BattleSVRPVEReviveRes);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_JINGLINGSPELL_NOTIFY, BattleWinderTieSkillNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPLIT_NOTIFY, BattleSVRSplitNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPELLOP_NOTIFY, BattleSVRSkillSyncNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_REPORTIDSWITCH_NOTIFY, ChangeMFReportID);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_TRIGGER_EVENT_NOTIFY, PveBattleEventResponse);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_MONSTER_SCORE_NOTIFY, BattleSVRBattleChallengeMonsterScoreNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_DEAD_DROP_NOTIFY, BattleSVRBattleActorDeadDropNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SIGNAL_NOTIFY, BattleSVRBattleSignalNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_PAUSE_RES, BattleSVRBattlePauseMatchRsp);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CANCEL_PAUSE_RES, BattleSVRBattleCancelPauseRsp);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_ITEM_NOTIFY, BattleSVRBattleItemNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_ONLINE_NOTIFY, BattleSVRBattleOnlineNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_ALIVELIST_NOTIFY, BattleSVRBattleAliveListNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_ALLDEAD_NOTIFY, BattleSVRBattleAllDeadNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CHALLENGE_FINISH_NOTIFY, BattleSVRChallengeMainlandFinished);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CHALLENGE_MAP_RES, BattleSVRChallengeMainlandID);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CHALLENGE_HERODIE_NOTIFY, BattleSVRChallengeHeroDead);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CHALLENGE_GROUPDIE_NOTIFY, BattleSVRBattleChallengeAllDeadNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_RATINGPOINT_NOTIFY, BattleSVRBattleRatingPointNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_QUICKSPAWN_NOTIFY, BattleSVRBattleQuickSpawnNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_HERO_REVIVAL_TIME_NOTIFY, BattleSVRHeroRevivalTimeNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_WARM_BATTLE_INFO_NOTIFY, BattleWarmBattleInfoNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CHAT_RES, BattleSVRChatResponse);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CHAT_NOTIFY, BattleSVRChatNotify);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_PRACTICE_CMD_RES, PracticeCmdResponse);
		Register(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_LIKE_PLAYER_RES, PlayerLikeResponse);

		// Both async arena replies share one listener, which tells them apart by msgId.
		NetMsgReponse.Listener(CSMsgID.CS_MSGID_BATTLESVR_RES, BattleSVRResponse);
		NetMsgReponse.Listener(CSMsgID.CS_MSG_REPORT_CHEAT_RES, ResponseReportCheat);
		NetMsgReponse.Listener(CSMsgID.CS_MSG_SUMMONER_SKILL_NOTIFY, ResponseUnlockSummonerSkill);
		NetMsgReponse.Listener(CSMsgID.CS_MSGID_ASYNC_ARENA_ENTER_RES, AsyncArenaResponse);
		NetMsgReponse.Listener(CSMsgID.CS_MSGID_ASYNC_ARENA_FINISH_RES, AsyncArenaResponse);
		NetMsgReponse.Listener(CSMsgID.CS_MSGID_FINISHPVPBATTLE_RES, FinishPVPResponse);
	}

	/// <summary>
	/// Uses the indexer rather than Add, so a repeated sub id overwrites the earlier handler
	/// instead of throwing.
	/// </summary>
	private void Register(CS_SUB_MSGID_BATTLESVR subMsgId, ResponsePVPImp handler)
	{
		m_responseHandlers[(int)subMsgId] = handler;
	}

	private void BattleSVRResponse(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
	{
		// A reply without stResOK is neither cached nor dispatched.
		if (msgUnion.stResOK == null)
		{
			return;
		}
		CSBattlesvrRes res = msgUnion.stResOK.stBody.stBattlesvrRes;
		// Cached before the lookup, so the cache holds the reply even when no handler exists or
		// the handler throws.
		m_msgCache.PushToCache(res);
		ResponsePVPImp handler;
		if (m_responseHandlers.TryGetValue(res.stCookie.iSubMsgID, out handler))
		{
			// The handler gets res.iErrCode from inside the reply, not the outer retCode. For
			// example, a cookie holding the FINISH_LOADMAP sub id calls
			// BattleSVRFinishLoadMapResponse with that inner code.
			handler(res, res.iErrCode);
		}
		else
		{
			// An unregistered sub id is logged and dropped, but its reply stays in the cache.
			LOGHelper.LogWarning("[NetSyncMessage] no handler for battle sub message ", res.stCookie.iSubMsgID);
		}
	}

	private void AsyncArenaResponse(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
	{
		// A failed reply ends here, and neither arena method is called.
		if (retCode != ErrCodeDefine.Err_OK)
		{
			return;
		}
		if (msgId == CSMsgID.CS_MSGID_ASYNC_ARENA_ENTER_RES)
		{
			AsyncArenaEnterResponse(msgUnion.stResOK.stBody.stAsyncArenaEnterRes);
		}
		else
		{
			// Any msgId other than the enter reply lands here; besides the enter reply, the
			// constructor listens only for the finish reply on this method.
			AsyncArenaFinishResponse(msgUnion.stResOK.stBody.stAsyncArenaFinishRes);
		}
	}

	// A PVP match's finish is kept for the result screen, its gold goes into the bag, and the result
	// screen opens.
	private void FinishPVPResponse(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
	{
		// A failed finish leaves the stored result, the gold and the UI untouched.
		if (retCode != ErrCodeDefine.Err_OK)
		{
			return;
		}
		// Stored before the result screen is opened two lines below.
		BattleServerLogicCtrl.finishPvpBattleRes = msgUnion.stResOK.stBody.stFinishPvpBattleRes;
		// The new gold is the current Jinbi count plus iAddMoney, cast to uint: 1200 held and 150
		// added gives 1350.
		BagCache.SetMoneyNum(MobaResDBMeta.MoneyType.MONEYTYPE_Jinbi, (uint)(BagCache.GetBagJinbiNum() + BattleServerLogicCtrl.finishPvpBattleRes.iAddMoney));
		CoreEntry.uiMgr.EnableInterface(MobaSystemUI.UI_ResultFrameGameServerChallenge);
	}

	/// <summary>
	/// Keeps the three arguments a handler takes, so the replay in Update calls it exactly as
	/// BattleSVRResponse would have.
	/// </summary>
	private void AddMsgToBuff(int msgId, CSBattlesvrRes res, int errcode)
	{
		m_msgBuff.Add(new CMsgBuff(msgId, res, errcode));
	}

	private void AddMsgToBuff(CS_SUB_MSGID_BATTLESVR msgId, CSBattlesvrRes res, int errcode)
	{
		AddMsgToBuff((int)msgId, res, errcode);
	}

	/// <summary>
	/// Once a frame: hands the buffered notices to their handlers when the battle is ready, in
	/// the order they came, and lets the response cache drop old entries.
	/// </summary>
	public void Update()
	{
		enterNumInOneFrame = 0;
		// While the battle is not ready, the entries stay where they are, in order, for a later
		// frame.
		if (m_msgBuff.Count > 0 && BattleIsReady())
		{
			// Copied and cleared before any handler runs, so a handler that buffers again adds to
			// the fresh list for a later frame and not to the one being walked.
			List<CMsgBuff> buffered = new List<CMsgBuff>(m_msgBuff);
			m_msgBuff.Clear();
			for (int i = 0; i < buffered.Count; i++)
			{
				ResponsePVPImp handler;
				// A sub id with no handler is skipped without a log, unlike in BattleSVRResponse.
				if (m_responseHandlers.TryGetValue(buffered[i].iMsgId, out handler))
				{
					handler(buffered[i].res, buffered[i].iErrCode);
				}
			}
		}
		// Runs every frame, even while notices are still held.
		m_msgCache.Update();
	}
}
