/*
 * Handles the battle-server side of a PVP match: inbound handlers react to load-map, match start
 * and match end notices and to skill, movement and sequence notices, while request builders pack
 * outbound movement and skill messages. Every builder follows the same order: fetch a request body
 * from CoreEntry.NetConnect, construct it, set the cookie sub-message ID, construct the request
 * union with that same ID, construct and fill the inner struct, then send it with
 * PVPDirectSendMsg. Inbound handlers share a readiness test, BattleIsReady, and most of them pass
 * the whole response to AddMsgToBuff with its sub-message ID when the battle objects do not exist
 * yet. Once an actor is found, skill notices are routed to the request controller of the skill
 * flow whose sequence ID matches the notice.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using MobaResDBMeta;
using Moba.Skill;
using Moba.Move;
using Moba;
using JALBEREN;

using MOBAProtocol;
using ZennoNo;

public partial class NetSyncMessage
{
    /// <summary>
    /// 地图资源加载回调消息
    /// </summary>
    private void BattleSVRFinishLoadMapResponse(CSBattlesvrRes res, int errcode)
    {
        // Loading the map moves the room straight to the battling step and reports the load as 100
        // percent complete.
        LOGHelper.Log("[CS_SUB_MSGID_BATTLESVR_FINISH_LOADMAP]");

        //更新房间状态为战斗
        CoreEntry.gameContext.pvpLoginLogic.RoomStep = RoomStepType.ROOM_STEP_BATTLING;

		// The value 100 is sent as the final progress value to listeners of the load-progress
		// event.
		Messenger.Broadcast<int>("Event_CSLoadMapProgressNotify", 100);
    }

    /// <summary>
    /// 游戏开始, 更新Room状态为战斗
    /// </summary>
    /// <param name="res"></param>
    private void BattleSVRStartResponse(CSBattlesvrRes res, int errcode)
    {
        // Logs the server sync time in its raw form, before the divide by 1000 used below.
        LOGHelper.Log("[CS_SUB_MSGID_BATTLESVR_MATCHSTART_NOTIFY]: ", res.stRes.stMatchStartNotify.ullSyncTime);

        //更新房间状态为战斗
        CoreEntry.gameContext.pvpLoginLogic.RoomStep = RoomStepType.ROOM_STEP_BATTLING;

        // Listeners get the raw sync time, not the adjusted value used for StartBattle.
        Messenger.Broadcast< ulong>("Event_CSMatchStartNotify", res.stRes.stMatchStartNotify.ullSyncTime);

        //bug修复代码
        ulong currenttime = ServerTime.CurrentTime;
        // The sync time is divided by 1000 so it can be compared with ServerTime.CurrentTime.
        ulong stime = res.stRes.stMatchStartNotify.ullSyncTime / 1000;
        
        // The head value is how far CurrentTime falls short of five units past the sync time,
        // clamped to 0..5. For example, stime 1000 and current 998 gives 1005-998=7, which is
        // clamped to 5; current 1003 gives 2; current 1005 or later gives 0.
        short ishead = 0;
        // The values are unsigned, so the subtraction is done only when it is known to be
        // positive; this keeps it from wrapping around.
        if(stime + 5 > currenttime)
        {
            ishead = (short)(stime + 5 - currenttime);
            if(ishead > 5)
            {
                ishead = 5;
            }
        }

        //更新服务器时间
        var tmptime = Time.unscaledTime;
        // Time.unscaledTime counts seconds since startup. The server clock is corrected only when
        // more than 3 seconds have passed since the app last resumed; inside that window the
        // correction is skipped and only logged.
        if (tmptime > AppMgr.LastAppResumeTime + 3f)
        {
            ServerTime.FixTime(res.stRes.stMatchStartNotify.ullSyncTime / 1000);
        }
        else
        {
            LOGHelper.Log("BattleSVRStartResponse: currTime is too close to LastAppResumeTime, do not FixTime!!");
        }

        // StartBattle receives CurrentTime after any FixTime call. If the driver or current battle
        // is missing, the start notice goes to AddMsgToBuff instead.
        if (BattleDriver.Instance != null && BattleUitls.CurrentBattle != null)
        {
            BattleUitls.CurrentBattle.StartBattle(ServerTime.CurrentTime, ishead);
        }
        else
        {
            AddMsgToBuff(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_MATCHSTART_NOTIFY, res, 0);
        }

        // The friend report runs inside try/catch, so a failure here is only logged and never
        // affects the battle start above.
        try
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string uid = RoleInfoCache.playerBase.ullRoleID.ToString();
            string eid = ApolloMgr.GetLoginParameter("userid");
            dic.Add("Uid", uid);
            dic.Add("Eid", eid);
            dic.Add("date", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));

            // allgameFriencds holds only role IDs, so the Contains checks below compare IDs from
            // the sorted game-friend list.
            List<ulong> allgameFriencds = new List<ulong>();
            List<ulong> friendThisGame = new List<ulong>();
            List<CSSimRole> allGameFriends = FriendDataCache.GetSortedGameFriendInfoList();
            if (allGameFriends != null)
            {
                for (int i = 0; i < allGameFriends.Count; i++)
                {
                    allgameFriencds.Add(allGameFriends[i].ullRoleID);
                }
            }
            CSTeam teamone = BattleServerLogicCtrl.stTeamA;
            if (teamone != null)
            {
                // Only the first bPlayerNum entries of astPlayerList are read for each team.
                for (int i = 0; i < teamone.bPlayerNum; i++)
                {
                    if (allgameFriencds.Contains(teamone.astPlayerList[i].ullRoleID))
                    {
                        friendThisGame.Add(teamone.astPlayerList[i].ullRoleID);
                    }
                }
            }
            CSTeam teamtwo = BattleServerLogicCtrl.stTeamB;
            if (teamtwo != null)
            {
                for (int i = 0; i < teamtwo.bPlayerNum; i++)
                {
                    if (allgameFriencds.Contains(teamtwo.astPlayerList[i].ullRoleID))
                    {
                        friendThisGame.Add(teamtwo.astPlayerList[i].ullRoleID);
                    }
                }
            }
            // Keys are numbered from P1 upward in the order friends were found, team A first, then
            // team B. For example, two friends in team A and one in team B give P1, P2 and P3.
            for (int i = 0; i < friendThisGame.Count; i++)
            {
                dic.Add("P" + (i + 1), friendThisGame[i].ToString());
            }
            
            ApolloMgr.ReportEvent(ApolloMgr.ReportChannel.Firebase, "Friends_play_number", dic, false);
        }
        catch (Exception ex)
        {
            LOGHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// 游戏结束回调消息
    /// </summary>
    /// <param name="res"></param>
    private void BattleSVREndResponse(CSBattlesvrRes res, int errcode)
    {
        // The battle-end event and BattleUtils.BattleEnd run before any other step, including
        // during replay.
        Messenger.Broadcast("Event_SetBattleEnd");
        BattleUtils.BattleEnd();

        CSMatchEndNotify battleEndMsg = res.stRes.stMatchEndNotify;

        LOGHelper.Log("收到战场完成通知, [CS_SUB_MSGID_BATTLESVR_MATCHEND_NOTIFY]: bWinner: ", battleEndMsg.bWinner, " iEndReason: ", battleEndMsg.iEndReason);

        Messenger.Broadcast<CSMatchEndNotify>("Event_CSMatchEndNotify", battleEndMsg);
        
        // The heartbeat and spell timestamp calls also run before the replay check, so they happen
        // in both live and replayed matches.
        CoreEntry.NetConnect.PVPHeartTick();

        SpellActionTimeStamp.SpellActionResTime();

        //如果战斗处于回放状态,则这里不执行接下来的操作
        if (CoreEntry.instance.IsReplaying())
        {
            return;
        }

        if (BattleUitls.CurrentBattle != null)
        {
            // The result evaluator takes the end notice directly. If no current battle exists, the
            // notice goes to AddMsgToBuff instead.
            BattleUitls.CurrentBattle.GetResultEvaluator().OnRspBattleSVREnd(battleEndMsg);
        }
        else
        {
            AddMsgToBuff(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_MATCHEND_NOTIFY, res, 0);
        }

        // Only 3v3 qualifying matches clear the cached season data.
        if (BattleServerLogicCtrl.matchType == MATCH_TYPE.CS_MATCH_QUALIFYING_3V3)
        {
            //结束时刷新本赛季数据
            RoleInfoCache.QualifyingSeasonData = null;
        }

        // A team quit is sent only while team info is present.
        if (BattleServerLogicCtrl.teamInfoData != null)
        {
            BattleServerLogicCtrl.SendTeamQuit();
        }
    }

    /// <summary>
    /// The battle is ready only when the actor container, the battle driver and the current battle
    /// all exist. Handlers call this before any actor lookup.
    /// </summary>
    bool BattleIsReady()
    {

        return ActorContainerImp.GetInst() != null && BattleDriver.Instance != null && BattleUitls.CurrentBattle != null;
    }

    public void BattleSVRWalk(int objID, CSPoint stCurrPos)
    {
    }

    private void BattleSVRWalkResponse(CSBattlesvrRes res)
    {
    }

    public void BattleSVRStop(int objID, LogicVector3 stCurrPos, int moveSeqId, int reason)
    {
        //构造消息包
        CSMsgReqBodyUnion reqbody = CoreEntry.NetConnect.PVPGetMsgReqBody(CSMsgID.CS_MSGID_BATTLESVR_REQ);
        // A null request body stops the send; nothing else is built.
        if (reqbody == null)
        {
            return;
        }

        // The outer request is constructed first. The union constructor then takes the same
        // sub-message ID as the cookie, so the union selects the stop branch before stStopReq is
        // filled.
        reqbody.stBattlesvrReq.construct();
        reqbody.stBattlesvrReq.stCookie.iSubMsgID = (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_STOP_REQ;
        reqbody.stBattlesvrReq.stReq.construct((long)(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_STOP_REQ));
        reqbody.stBattlesvrReq.stReq.stStopReq.construct();
        reqbody.stBattlesvrReq.stReq.stStopReq.iObjID = objID;
        reqbody.stBattlesvrReq.stReq.stStopReq.iSeq = moveSeqId;
        reqbody.stBattlesvrReq.stReq.stStopReq.iReason = reason;
        // The reason value is used twice: it is stored in iReason and it is also passed to the
        // stop-data union constructor.
        reqbody.stBattlesvrReq.stReq.stStopReq.stStopData.construct(reason);

        // The logic position is converted into the wire point format in place, through a ref.
        SyncCmdUtil.GetCSPointFromLogicPos(stCurrPos, ref reqbody.stBattlesvrReq.stReq.stStopReq.stCurrPos);

        CoreEntry.NetConnect.PVPDirectSendMsg(CSMsgID.CS_MSGID_BATTLESVR_REQ,
            CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_STOP_REQ,
            reqbody);
    }

    public void BattleSkillMove(int objID, int moveSeqId, List<LogicVector3> posList, LogicVector3 lastDest, int SkillID, int Speed, int flowID, int reqID)
    {
        //构造消息包
        CSMsgReqBodyUnion reqbody = CoreEntry.NetConnect.PVPGetMsgReqBody(CSMsgID.CS_MSGID_BATTLESVR_REQ);
        if (reqbody == null)
        {
            return;
        }

        reqbody.stBattlesvrReq.construct();
        reqbody.stBattlesvrReq.stCookie.iSubMsgID = (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SKILLMOVE_REQ;
        reqbody.stBattlesvrReq.stReq.construct((long)(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SKILLMOVE_REQ));
        reqbody.stBattlesvrReq.stReq.stSkillMoveReq.construct();
        reqbody.stBattlesvrReq.stReq.stSkillMoveReq.iObjID = objID;
        reqbody.stBattlesvrReq.stReq.stSkillMoveReq.iSeq = moveSeqId;
        reqbody.stBattlesvrReq.stReq.stSkillMoveReq.iSpellID = SkillID;
        reqbody.stBattlesvrReq.stReq.stSkillMoveReq.iSpeed = Speed;
        // The turn point is always sent as 0. The unique request ID and the skill flow ID go in
        // separate fields, so the reply can be matched to its flow.
        reqbody.stBattlesvrReq.stReq.stSkillMoveReq.iTurnPoint = 0;
        reqbody.stBattlesvrReq.stReq.stSkillMoveReq.iUniqueId = reqID;
        reqbody.stBattlesvrReq.stReq.stSkillMoveReq.iSkillSeq = flowID;
        // lastDest is converted into stNextPoint, separately from the path points.
        SyncCmdUtil.GetCSPointFromLogicPos(lastDest, ref reqbody.stBattlesvrReq.stReq.stSkillMoveReq.stNextPoint);
        // iTotal is the full count of posList, and each point is written to the same index in
        // astPoints.
        reqbody.stBattlesvrReq.stReq.stSkillMoveReq.iTotal = posList.Count;
        for (int i = 0; i < posList.Count; ++i)
        {
            SyncCmdUtil.GetCSPointFromLogicPos(posList[i], ref reqbody.stBattlesvrReq.stReq.stSkillMoveReq.astPoints[i]);
        }
        CoreEntry.NetConnect.PVPDirectSendMsg(CSMsgID.CS_MSGID_BATTLESVR_REQ,
            CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SKILLMOVE_REQ,
            reqbody);
    }

    public void ChangeMFReportID(CSBattlesvrRes res, int errcode)
    {
        // When the battle is ready, the spell-field report ID is switched on the actor container;
        // otherwise the notice goes to AddMsgToBuff.
        if (BattleIsReady())
        {
            ulong reportID = res.stRes.stReportIDSwitchNotify.ullSpellFieldReportID;
            ActorContainerImp.GetInst().ChangeReportID(reportID);
        }
        else
        {
            AddMsgToBuff(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_REPORTIDSWITCH_NOTIFY, res, 0);
        }

    }

    public void BattleSVRSkillMoveNotify(CSBattlesvrRes res, int errcode)
    {
        // Unlike the flash and split handlers, this notice is dropped without going to
        // AddMsgToBuff when the battle is not ready.
        if (!BattleIsReady())
        {
            return;
        }

        CSSkillMoveNotify notify = res.stRes.stSkillMoveNotify;
        if (null == notify)
        {
            LOGHelper.LogError("BattleSVRSkillMoveNotify data is null");
            return;
        }

        int objID = notify.iObjID;
        int flowID = notify.iSkillSeq;

        BattleActor pActor = ActorContainerImp.GetInst().FindActor(objID);
        if (null == pActor)
        {
            return;
        }

        // Actors whose kHp is zero or below ignore the notice before the move sequence is
        // updated.
        if (pActor.actorInfo.attrib.GetAttrValue(AttrType.kHp) <= 0)
        {
            return;
        }

        int seqId = notify.iSeq;
        
        // The move sequence is updated before the flow lookup, so it changes even when no matching
        // flow is found.
        pActor.behavior.mCmdExecute.MoveSeqChangeNotify(seqId);
        // The flow is looked up by the notice's skill sequence. Without a valid flow or a request
        // controller, the notice is dropped after the sequence update.
        SkillFlowHandle flowhandle = pActor.behavior.container.GetPlayingFlowBySeqId(flowID);

        if (!flowhandle.IsValid())
        {
            return;
        }

        if (null == flowhandle.flow.requestCtrl)
        {
            return;
        }
        flowhandle.flow.requestCtrl.handle.RecvResponseSkillMoveNotify(notify);

        // An ActorType of 0 is counted as the owner; any other value is counted as the enemy side.
        CNetMsgInfo.ROLE_TYPE roleType = (pActor.ActorType == 0) ? CNetMsgInfo.ROLE_TYPE.ROLE_OWNER : CNetMsgInfo.ROLE_TYPE.ROLE_ENQMY;
        CNetMsgInfo.AddMsgInfo(roleType, CNetMsgInfo.ACT_TYPE.ATYPE_SKILL);

    }
    /// <summary>
    /// Wraps the logic-to-wire point conversion used by several builders.
    /// </summary>
    private void GetSrvPoint(LogicVector3 pos, ref CSPoint point)
    {
        SyncCmdUtil.GetCSPointFromLogicPos(pos, ref point);
    }
    /// <summary>
    /// Builds a skill request that names an attacker, a hit object and up to TargetID.Length
    /// targets from actorList.
    /// </summary>
    public void BattleWinderTieSkillReq(int attackID, int behitID, int SkillID, int flowID, int reqID, int phase, List<BattleActorHandle> actorList)
    {
        CSMsgReqBodyUnion reqbody = CoreEntry.NetConnect.PVPGetMsgReqBody(CSMsgID.CS_MSGID_BATTLESVR_REQ);
        reqbody.stBattlesvrReq.construct();
        reqbody.stBattlesvrReq.stCookie.iSubMsgID = (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_JINGLINGSPELL_REQ;
        reqbody.stBattlesvrReq.stReq.construct((long)(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_JINGLINGSPELL_REQ));
        reqbody.stBattlesvrReq.stReq.stJinglingSpellReq.construct();

        CSJinglingSpellReq jinglingSpell = reqbody.stBattlesvrReq.stReq.stJinglingSpellReq;
        jinglingSpell.iObjID = attackID;
        jinglingSpell.iHitObjID = behitID;
        jinglingSpell.iSpellResID = SkillID;
        jinglingSpell.iSeq = flowID;
        jinglingSpell.iUniqueID = reqID;
        jinglingSpell.iPhase = phase;

        // The do/while(false) block serves only as something to break out of; the empty-list case
        // exits early with zero targets.
        do
        {
            if (null == actorList || 0 == actorList.Count)
            {
                jinglingSpell.iTargetNum = 0;
                break;
            }

            int nSendCount = 0;
            jinglingSpell.iTargetNum = nSendCount;
            // Invalid handles are skipped and valid ones are packed from index 0. For example,
            // with three handles where the second is invalid, TargetID[0] and TargetID[1] come
            // from the first and third, and iTargetNum becomes 2.
            for (int i = 0; i < actorList.Count && i < jinglingSpell.TargetID.Length; i++)
            {
                BattleActorHandle handle = actorList[i];
                if (handle.IsVaild())
                {
                    jinglingSpell.TargetID[nSendCount] = (int)actorList[i].battleActor.behavior.objID;
                    nSendCount++;
                }
            }

            jinglingSpell.iTargetNum = nSendCount;

        } while (false);

        CoreEntry.NetConnect.PVPDirectSendMsg(CSMsgID.CS_MSGID_BATTLESVR_REQ,
            CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_JINGLINGSPELL_REQ,
            reqbody);
    }
    public void BattleWinderTieSkillNotify(CSBattlesvrRes res, int errcode)
    {
        // A notice that arrives before the battle is ready goes to AddMsgToBuff and is not handled
        // now.
        if (!BattleIsReady())
        {
            AddMsgToBuff(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_JINGLINGSPELL_NOTIFY, res, 0);
            return;
        }

        CSJinglingSpellNotify notify = res.stRes.stJinglingSpellNotify;
        if (null == notify)
        {
            return;
        }

        int actorID = notify.iObjID;
        BattleActor actor = ActorContainerImp.GetInst().FindActor(actorID);
        if (null == actor)
        {
            return;
        }
        // The notice's iSeq is matched against the playing flows of the actor.
        SkillFlowHandle flowHandle = actor.behavior.container.GetPlayingFlowBySeqId(notify.iSeq);
        if (!flowHandle.IsValid())
        {
            return;
        }

        if (null == flowHandle.flow.requestCtrl)
        {
            return;
        }

        flowHandle.flow.requestCtrl.handle.RecvResponseWinderTieNotify(notify);
    }

    /// <summary>
    /// targetActorId has a default of 0 and is never written into the request.
    /// </summary>
    public void BattleFlashMoveReq(int objID, LogicVector3 src, LogicVector3 dst, int SkillID, int flowID, 
        int reqID, int moveSeqId, int targetActorId = 0)
    {
        //构造消息包
        CSMsgReqBodyUnion reqbody = CoreEntry.NetConnect.PVPGetMsgReqBody(CSMsgID.CS_MSGID_BATTLESVR_REQ);
        reqbody.stBattlesvrReq.construct();
        reqbody.stBattlesvrReq.stCookie.iSubMsgID = (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_FLASHMOVE_REQ;
        reqbody.stBattlesvrReq.stReq.construct((long)(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_FLASHMOVE_REQ));
        reqbody.stBattlesvrReq.stReq.stFlashMoveReq.construct();

        reqbody.stBattlesvrReq.stReq.stFlashMoveReq.iObjID = objID;
        reqbody.stBattlesvrReq.stReq.stFlashMoveReq.iSpellID = SkillID;
        reqbody.stBattlesvrReq.stReq.stFlashMoveReq.iUniqueId = reqID;
        reqbody.stBattlesvrReq.stReq.stFlashMoveReq.iSkillSeq = flowID;
        reqbody.stBattlesvrReq.stReq.stFlashMoveReq.iSeq = moveSeqId;

        // The source and destination are both converted into wire points on the flash-move
        // request.
        GetSrvPoint(src, ref reqbody.stBattlesvrReq.stReq.stFlashMoveReq.stSrcPoint);
        GetSrvPoint(dst, ref reqbody.stBattlesvrReq.stReq.stFlashMoveReq.stDestPoint);

        CoreEntry.NetConnect.PVPDirectSendMsg(CSMsgID.CS_MSGID_BATTLESVR_REQ,
            CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_FLASHMOVE_REQ,
            reqbody);
    }

    public void BattleSVRSkillFlashNotify(CSBattlesvrRes res, int errcode)
    {

        if (!BattleIsReady())
        {
            AddMsgToBuff(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_FLASHMOVE_NOTIFY, res, 0);
            return;
        }

        CSFlashMoveNotify notify = res.stRes.stFlashMoveNotify;
        if (null == notify)
        {
            return;
        }

        int objID = notify.iObjID;
        int flowID = notify.iSkillSeq;

        BattleActor pActor = ActorContainerImp.GetInst().FindActor(objID);

        if (null == pActor)
        {
            return;
        }

        // Here the move sequence is updated even for actors that fail the kHp check
        // below.
        if (pActor.behavior != null)
        {
            pActor.behavior.mCmdExecute.MoveSeqChangeNotify(notify.iSeq);
        }

        if (pActor.actorInfo.attrib.GetAttrValue(AttrType.kHp) <= 0)
        {
            return;
        }

        // The flow lookup uses iSkillSeq, while the move-sequence update above uses iSeq.
        SkillFlowHandle flowhandle = pActor.behavior.container.GetPlayingFlowBySeqId(flowID);
        if (!flowhandle.IsValid())
        {
            return;
        }

        if (null == flowhandle.flow.requestCtrl)
        {
            return;
        }

        flowhandle.flow.requestCtrl.handle.RecvResponseSkillFlashNotify(notify);
        // Like the skill-move notice, one skill message is counted for the owner or the enemy
        // side.
        CNetMsgInfo.ROLE_TYPE roleType = (pActor.ActorType == 0) ? CNetMsgInfo.ROLE_TYPE.ROLE_OWNER : CNetMsgInfo.ROLE_TYPE.ROLE_ENQMY;
        CNetMsgInfo.AddMsgInfo(roleType, CNetMsgInfo.ACT_TYPE.ATYPE_SKILL);
    }



    public void BattleSRVSplitRequest(int objID, int SkillID, int flowSeqId, int requestSeqId, int phase,
        List<LogicVector3> posList)
    {
        CSMsgReqBodyUnion reqbody = CoreEntry.NetConnect.PVPGetMsgReqBody(CSMsgID.CS_MSGID_BATTLESVR_REQ);
        reqbody.stBattlesvrReq.construct();
        reqbody.stBattlesvrReq.stCookie.iSubMsgID = (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPLIT_REQ;
        reqbody.stBattlesvrReq.stReq.construct((long)(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPLIT_REQ));
        reqbody.stBattlesvrReq.stReq.stSplitReq.construct();

        CSSplitReq splitReq = reqbody.stBattlesvrReq.stReq.stSplitReq;

        splitReq.iObjID = objID;
        splitReq.iSpellID = SkillID;
        splitReq.iSeq = flowSeqId;
        splitReq.iUniqueID = requestSeqId;
        splitReq.iPhase = phase;

        // Positions beyond the capacity of astSplitPos are dropped. For example, 10 positions with
        // a capacity of 8 send 8, and bSplitNum is 8.
        int nCount = posList.Count;
        if (nCount > splitReq.astSplitPos.Length)
        {
            nCount = splitReq.astSplitPos.Length;
        }

        // The count is stored as a byte, after being clamped to the array length.
        splitReq.bSplitNum = (byte)nCount;

        for (int i = 0; i < nCount; i++)
        {
            GetSrvPoint(posList[i], ref splitReq.astSplitPos[i]);
        }

        CoreEntry.NetConnect.PVPDirectSendMsg(CSMsgID.CS_MSGID_BATTLESVR_REQ,
               CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPLIT_REQ,
               reqbody);
    }
    public void BattleSVRSplitNotify(CSBattlesvrRes res, int errcode)
    {

        if (!BattleIsReady())
        {
            AddMsgToBuff(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPLIT_NOTIFY, res, 0);
            return;
        }

        CSSplitNotify notify = res.stRes.stSplitNotify;
        if (null == notify)
        {
            return;
        }

        int actorID = notify.iObjID;
        BattleActor actor = ActorContainerImp.GetInst().FindActor(actorID);
        if (null == actor)
        {
            return;
        }
        // The notice's iSeq is cast to int before the flow lookup.
        SkillFlowHandle flowHandle = actor.behavior.container.GetPlayingFlowBySeqId((int)notify.iSeq);
        if (!flowHandle.IsValid())
        {
            return;
        }

        if (null == flowHandle.flow.requestCtrl)
        {
            return;
        }

        flowHandle.flow.requestCtrl.handle.RecvResponseSkillSplitNotify(notify);
    }

    public void BattleSVRSkillSyncNotify(CSBattlesvrRes res, int errcode)
    {
        if (!BattleIsReady())
        {
            AddMsgToBuff(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPELLOP_NOTIFY, res, 0);
            return;
        }

        CSSpellOpNotify				notify = res.stRes.stSpellOpNotify;
        // notify is read without a null check, unlike the other notice handlers.
        int								actorID = notify.iObjID;
        BattleActor						pActor = ActorContainerImp.GetInst().FindActor(actorID);
        if (null == pActor)								return;

        //被赋予技能
        if ( 1 == notify.bSpellOp)
        {
            pActor.behavior.DynamicLoadSkill(notify.iVirtualRoleID);
        }
        //技能去掉
        else if (2 == notify.bSpellOp)
        {
            pActor.behavior.DynamicUnLoadSkill(notify.iVirtualRoleID);
        }
        else if (3 == notify.bSpellOp)
        {
            // Operation 3 is a swap. The new virtual role's skills are loaded before the new spell
            // is looked up, and the old virtual role is unloaded last.
            pActor.behavior.DynamicLoadSkill(notify.iVirtualRoleID);
            MobaSkill pSkill = pActor.behavior.containerArray.FindMobaSkillInfoById(notify.iNewSpellID);
            BattleActor pOwner = BattleUitls.GetOwnerControlledActor();
            // The cooldown is set and the skill-change event is broadcast only when the actor is
            // the one the local owner controls.
            if (pSkill != null && pOwner == pActor)
            {
                // Integer math turns iCDTime into frames at 15 per 1000 units, truncated. For
                // example, 2000 gives 300000/10000 = 30 frames, and 999 gives 14.
                int frame = (notify.iCDTime * 10 * 15) / (10 * 1000);
                pSkill.iRestCoolDownFrames = frame;
                Messenger.Broadcast<int, MobaSkill>("ChangeSummonSkill", notify.iOldSpellID, pSkill);

            }
            pActor.behavior.DynamicUnLoadSkill(notify.iOldVirtualRoleID);

        }
    }

    public void BattleSRVCopyActorRequest(int objID, int copyObjID, int SkillID, int flowSeqId, int requestSeqId, int phase,
        LogicVector3 pos)
    {
        CSMsgReqBodyUnion reqbody = CoreEntry.NetConnect.PVPGetMsgReqBody(CSMsgID.CS_MSGID_BATTLESVR_REQ);
        reqbody.stBattlesvrReq.construct();
        reqbody.stBattlesvrReq.stCookie.iSubMsgID = (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CALLCOPYHERO_REQ;
        reqbody.stBattlesvrReq.stReq.construct((long)(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CALLCOPYHERO_REQ));
        reqbody.stBattlesvrReq.stReq.stCallCopyHeroReq.construct();

        // copyObjID goes into iTargetID, and pos is the single spawn position.
        CSCallCopyHeroReq copyHero = reqbody.stBattlesvrReq.stReq.stCallCopyHeroReq;

        copyHero.iObjID = objID;
        copyHero.iTargetID = copyObjID;
        copyHero.iSpellID = SkillID;
        copyHero.iSeq = flowSeqId;
        copyHero.iUniqueID = requestSeqId;
        copyHero.iPhase = phase;

        GetSrvPoint(pos, ref copyHero.stPos);

        CoreEntry.NetConnect.PVPDirectSendMsg(CSMsgID.CS_MSGID_BATTLESVR_REQ,
                CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CALLCOPYHERO_REQ,
                reqbody);
    }

    /// <summary>
    /// Only the first arrayCount entries of actorArray are read, capped at the length of TargetID.
    /// </summary>
    public void BattlePathFiledRequest(int objID, int buffInstID, ActorInfo[] actorArray, int arrayCount)
    {
        CSMsgReqBodyUnion reqbody = CoreEntry.NetConnect.PVPGetMsgReqBody(CSMsgID.CS_MSGID_BATTLESVR_REQ);
        reqbody.stBattlesvrReq.construct();
        reqbody.stBattlesvrReq.stCookie.iSubMsgID = (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_TRIGGER_PATHFIELD_REQ;
        reqbody.stBattlesvrReq.stReq.construct((long)(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_TRIGGER_PATHFIELD_REQ));
        reqbody.stBattlesvrReq.stReq.stTriggerPathFieldReq.construct();

        CSTriggerPathFieldReq pathReq = reqbody.stBattlesvrReq.stReq.stTriggerPathFieldReq;

        pathReq.iObjID = objID;
        pathReq.iBuffID = buffInstID;

        int nCount = arrayCount;
        if (nCount > pathReq.TargetID.Length)
        {
            nCount = pathReq.TargetID.Length;
        }

        pathReq.iTargetNum = nCount;

        for (int i = 0; i < nCount; i++)
        {
            // Each target ID is taken from the actor's behavior objID, in array order.
            pathReq.TargetID[i] = (int)(actorArray[i].behavior.objID);
        }

        CoreEntry.NetConnect.PVPDirectSendMsg(CSMsgID.CS_MSGID_BATTLESVR_REQ,
                CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_TRIGGER_PATHFIELD_REQ,
                reqbody);

    }

    public void BattleCheckFiledRequest(int objID, int buffID, bool bDo)
    {
        CSMsgReqBodyUnion reqbody = CoreEntry.NetConnect.PVPGetMsgReqBody(CSMsgID.CS_MSGID_BATTLESVR_REQ);
        reqbody.stBattlesvrReq.construct();
        reqbody.stBattlesvrReq.stCookie.iSubMsgID = (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_TRIGGER_CHECKFIELD_REQ;
        reqbody.stBattlesvrReq.stReq.construct((long)(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_TRIGGER_CHECKFIELD_REQ));
        reqbody.stBattlesvrReq.stReq.stTriggerCheckFieldReq.construct();

        CSTriggerCheckFieldReq checkReq = reqbody.stBattlesvrReq.stReq.stTriggerCheckFieldReq;

        checkReq.iObjID = objID;
        checkReq.iBuffID = buffID;

        // bDo true is sent as trigger type 0, and false as 1.
        if (bDo)
        {
            checkReq.bTriggerType = 0;
        }
        else
        {
            checkReq.bTriggerType = 1;
        }

        CoreEntry.NetConnect.PVPDirectSendMsg(CSMsgID.CS_MSGID_BATTLESVR_REQ,
                CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_TRIGGER_CHECKFIELD_REQ,
                reqbody);
    }

    public void BattleSRVAddBuffExRequest(int objID, int BehitObjID, int SkillID, int flowSeqId, int requestSeqId, int phase)
    {
        CSMsgReqBodyUnion reqbody = CoreEntry.NetConnect.PVPGetMsgReqBody(CSMsgID.CS_MSGID_BATTLESVR_REQ);
        reqbody.stBattlesvrReq.construct();
        reqbody.stBattlesvrReq.stCookie.iSubMsgID = (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPELL_HIT_NO_HITCHECK_REQ;
        reqbody.stBattlesvrReq.stReq.construct((long)(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPELL_HIT_NO_HITCHECK_REQ));
        reqbody.stBattlesvrReq.stReq.stSpellHit.construct();
        // The hit request also carries the current room ID from the PVP login logic.
        reqbody.stBattlesvrReq.stReq.stSpellHit.ullRoomID = CoreEntry.gameContext.pvpLoginLogic.CurRoomID;
        reqbody.stBattlesvrReq.stReq.stSpellHit.iSeq = flowSeqId;
        reqbody.stBattlesvrReq.stReq.stSpellHit.iUniqueID = requestSeqId;

        reqbody.stBattlesvrReq.stReq.stSpellHit.iObjID = objID;
        reqbody.stBattlesvrReq.stReq.stSpellHit.iSpellID = SkillID;
        reqbody.stBattlesvrReq.stReq.stSpellHit.iPhase = phase;
        // Exactly one target is sent, in slot 0.
        reqbody.stBattlesvrReq.stReq.stSpellHit.bTargetNum = 1;
        reqbody.stBattlesvrReq.stReq.stSpellHit.TargetID[0] = BehitObjID;

        CoreEntry.NetConnect.PVPDirectSendMsg(CSMsgID.CS_MSGID_BATTLESVR_REQ,
                CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPELL_HIT_NO_HITCHECK_REQ,
                reqbody);
    }
    public void BattleSRVRamdomPosRequest(int objID, int SkillID, int flowSeqId, int requestSeqId, int phase,
        List<LogicVector3> posList)
    {
        CSMsgReqBodyUnion reqbody = CoreEntry.NetConnect.PVPGetMsgReqBody(CSMsgID.CS_MSGID_BATTLESVR_REQ);
        reqbody.stBattlesvrReq.construct();
        reqbody.stBattlesvrReq.stCookie.iSubMsgID = (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CALLMOREMONSTER_REQ;
        reqbody.stBattlesvrReq.stReq.construct((long)(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CALLMOREMONSTER_REQ));
        reqbody.stBattlesvrReq.stReq.stCallMoreMonsterReq.construct();

        CSCallMoreMonsterReq moreMonster = reqbody.stBattlesvrReq.stReq.stCallMoreMonsterReq;

        moreMonster.iObjID = objID;
        moreMonster.iSpellID = SkillID;
        moreMonster.iSeq = flowSeqId;
        moreMonster.iUniqueID = requestSeqId;
        moreMonster.iPhase = phase;

        // Monster positions beyond the length of astMonsterPos are dropped, and the kept count is
        // stored as a byte.
        int nCount = posList.Count;
        if (nCount > moreMonster.astMonsterPos.Length)
        {
            nCount = moreMonster.astMonsterPos.Length;
        }

        moreMonster.bMonsterNum = (byte)nCount;

        for (int i = 0; i < nCount; i++)
        {
            SyncCmdUtil.GetCSPointFromLogicPos(posList[i], ref moreMonster.astMonsterPos[i]);
        }

        CoreEntry.NetConnect.PVPDirectSendMsg(CSMsgID.CS_MSGID_BATTLESVR_REQ,
               CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_CALLMOREMONSTER_REQ,
               reqbody);
    }

    private void BattleSVRStopResponse(CSBattlesvrRes res, int errcode)
    {
        if (!BattleIsReady())
        {
            return;
        }

        // Stop responses are handed to the mesh frame's network receiver, and only when the mesh
        // frame and the receiver both exist.
        if (BattleDriver.Instance.CurrentBattle.mMeshFrame == null)
        {
            return;
        }
        MeshFrameNetRecv recv = BattleDriver.Instance.CurrentBattle.mMeshFrame.GetNetRecvMode();
        if (null == recv)
        {
            return;
        }

        recv.RecvMoveStop(res);

    }

    public void BattleSVRMovePath(int objID, MoveType type, List<LogicVector3> posList, LogicVector3 lastDest, int moveSeqId)
    {
        // An empty or null path sends nothing.
        if (null == posList || 0 == posList.Count)
        {
            return;
        }
        CSMsgReqBodyUnion reqbody = CoreEntry.NetConnect.PVPGetMsgReqBody(CSMsgID.CS_MSGID_BATTLESVR_REQ);
        reqbody.stBattlesvrReq.construct();
        reqbody.stBattlesvrReq.stCookie.iSubMsgID = (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_PATH_REQ;
        reqbody.stBattlesvrReq.stReq.construct((long)(CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_PATH_REQ));
        reqbody.stBattlesvrReq.stReq.stPathReq.construct();
        reqbody.stBattlesvrReq.stReq.stPathReq.iObjID = objID;
        reqbody.stBattlesvrReq.stReq.stPathReq.iMoveReason = (int)type;
        reqbody.stBattlesvrReq.stReq.stPathReq.iSeq = moveSeqId;

        int nPointCount = 0;
        // At most 16 points are written, in list order; later points are ignored. For example, 20
        // points send the first 16, and iPointCnt is 16.
        for (int i = 0; i < posList.Count; i++)
        {
            if (nPointCount < 16)
            {
                SyncCmdUtil.GetCSPointFromLogicPos(posList[i], ref reqbody.stBattlesvrReq.stReq.stPathReq.astPoint[nPointCount]);
                nPointCount++;
            }
        }

        reqbody.stBattlesvrReq.stReq.stPathReq.iPointCnt = nPointCount;

        if (nPointCount < 1)
        {
            return;
        }

        // The last destination is sent separately as the next point, after the path points.
        SyncCmdUtil.GetCSPointFromLogicPos(lastDest, ref reqbody.stBattlesvrReq.stReq.stPathReq.stNextPoint);

        CoreEntry.NetConnect.PVPDirectSendMsg(CSMsgID.CS_MSGID_BATTLESVR_REQ, CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_PATH_REQ, reqbody);
    }

    private void BattleSVRMovePathResponse(CSBattlesvrRes res, int errcode)
    {
        if (!BattleIsReady())
        {
            return;
        }
        if (BattleDriver.Instance.CurrentBattle.mMeshFrame == null)
        {
            return;
        }

        // Like stop responses, path responses go only to the mesh frame's network receiver.
        MeshFrameNetRecv recv = BattleDriver.Instance.CurrentBattle.mMeshFrame.GetNetRecvMode();

        if (null == recv)
        {
            return;
        }

        recv.RecvMovePath(res);

    }

    private void BattleSVRMoveSeqNotify(CSBattlesvrRes res, int errcode)
    {
        if (BattleIsReady())
        {
            int seqID = res.stRes.stBattleSeqNoitfy.iServerSeq;
            int objID = res.stRes.stBattleSeqNoitfy.iObjID;

            // If the notice's object ID matches no actor, the sequence is applied to the actor the
            // local owner controls.
            BattleActor pActor = ActorContainerImp.GetInst().FindActor(objID);
            if (null == pActor)
            {
                pActor = BattleUitls.GetOwnerControlledActor();
            }

            if (null != pActor)
            {
                pActor.behavior.mCmdExecute.MoveSeqChangeNotify(seqID);
            }
        }
    }

    #region report cheater

    /// <summary>
    /// Sends a cheat report that carries the reported role, the behaviour type, raw reason bytes
    /// and the room. It goes out through SendMsg with sub-ID 0, not through PVPDirectSendMsg.
    /// </summary>
    public void ReportCheat(ulong id, ulong roomID, byte beh, byte[] content)
    {
        CSMsgReqBodyUnion reqBody = CoreEntry.NetConnect.PVPGetMsgReqBody(CSMsgID.CS_MSGID_BATTLESVR_REQ);
        reqBody.construct((long)CSMsgID.CS_MSG_REPORT_CHEAT);
        reqBody.stReportCheatReq.construct();
        reqBody.stReportCheatReq.ullRoleID = id;
        reqBody.stReportCheatReq.bType = beh;
        reqBody.stReportCheatReq.szReason = content;
        reqBody.stReportCheatReq.ullRoomID = roomID;

        CoreEntry.NetConnect.SendMsg(CSMsgID.CS_MSG_REPORT_CHEAT, 0, reqBody);
    }

    public void ResponseReportCheat(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
    {
        // Only the report-cheat result ID is handled; it passes the return code and the result
        // byte to V.M.
        if (msgId == CSMsgID.CS_MSG_REPORT_CHEAT_RES)
        {
            CSReportCheatRes resp = msgUnion.stResOK.stBody.stReportCheatRes;
            V.M.NotifyReportResult(retCode, resp.bResult);
        }
    }

    #endregion

    #region UnlockSummonerSkill
    public void  ResponseUnlockSummonerSkill(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
    {
        // Only the summoner-skill notice ID is handled; it passes the skill count and the ID array
        // to the battle info.
        if(msgId == CSMsgID.CS_MSG_SUMMONER_SKILL_NOTIFY)
        {
            CSSummonerSkillNotify resp = msgUnion.stResOK.stBody.stSummonerSkillNotify;
            CoreEntry.gameContext.battleInfo.UnlockSummonerSkill(resp.bSkillNum ,resp.SkillID);
        }
    }
    #endregion

}
