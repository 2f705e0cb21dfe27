// Game-server stand-in: the battle server's side of skill flows (see GameServer.cs). A skill
// request is kept as the last one of its kind; a move, flash, split or winder-tie request is
// answered with its notice for the same actor, flow and move sequence.
using System.Collections.Generic;
using MOBAProtocol;

public partial class GameServer
{
    // The last skill request of each kind, by sub id.
    public readonly Dictionary<int, CSBattlesvrReqUnion> SkillRequests = new Dictionary<int, CSBattlesvrReqUnion>();

    private CSBattlesvrReqUnion KeepSkillRequest(Request req)
    {
        SkillRequests[req.SubId] = req.Body.stBattlesvrReq.stReq;
        return req.Body.stBattlesvrReq.stReq;
    }

    [ServerHandler(CSMsgID.CS_MSGID_BATTLESVR_REQ, (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SKILLMOVE_REQ)]
    private void OnSkillMove(Request req)
    {
        CSSkillMoveReq move = KeepSkillRequest(req).stSkillMoveReq;
        CSBattlesvrRes res = new CSBattlesvrRes();
        res.stRes.stSkillMoveNotify.iObjID = move.iObjID;
        res.stRes.stSkillMoveNotify.iSkillSeq = move.iSkillSeq;
        res.stRes.stSkillMoveNotify.iSeq = move.iSeq;
        req.ReplyBattle((int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SKILLMOVE_NOTIFY, res);
    }

    [ServerHandler(CSMsgID.CS_MSGID_BATTLESVR_REQ, (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_FLASHMOVE_REQ)]
    private void OnFlashMove(Request req)
    {
        CSFlashMoveReq flash = KeepSkillRequest(req).stFlashMoveReq;
        CSBattlesvrRes res = new CSBattlesvrRes();
        res.stRes.stFlashMoveNotify.iObjID = flash.iObjID;
        res.stRes.stFlashMoveNotify.iSkillSeq = flash.iSkillSeq;
        res.stRes.stFlashMoveNotify.iSeq = flash.iSeq;
        req.ReplyBattle((int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_FLASHMOVE_NOTIFY, res);
    }

    [ServerHandler(CSMsgID.CS_MSGID_BATTLESVR_REQ, (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPLIT_REQ)]
    private void OnSplit(Request req)
    {
        CSSplitReq split = KeepSkillRequest(req).stSplitReq;
        CSBattlesvrRes res = new CSBattlesvrRes();
        res.stRes.stSplitNotify.iObjID = split.iObjID;
        res.stRes.stSplitNotify.iSeq = (uint)split.iSeq;
        req.ReplyBattle((int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPLIT_NOTIFY, res);
    }

    [ServerHandler(CSMsgID.CS_MSGID_BATTLESVR_REQ, (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_JINGLINGSPELL_REQ)]
    private void OnWinderTie(Request req)
    {
        CSJinglingSpellReq spell = KeepSkillRequest(req).stJinglingSpellReq;
        CSBattlesvrRes res = new CSBattlesvrRes();
        res.stRes.stJinglingSpellNotify.iObjID = spell.iObjID;
        res.stRes.stJinglingSpellNotify.iSeq = spell.iSeq;
        req.ReplyBattle((int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_JINGLINGSPELL_NOTIFY, res);
    }

    [ServerHandler(CSMsgID.CS_MSGID_BATTLESVR_REQ, (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SYNC_CHAINSTATE_REQ)]
    private void OnSyncChainState(Request req)
    {
        KeepSkillRequest(req);
    }

    [ServerHandler(CSMsgID.CS_MSGID_BATTLESVR_REQ, (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SYNC_TARGET_REQ)]
    private void OnSyncTarget(Request req)
    {
        KeepSkillRequest(req);
    }
}
