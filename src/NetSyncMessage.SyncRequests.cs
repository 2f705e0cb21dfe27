/*
 * Both requests are built the same way: fetch the battle-server request body, construct it and its
 * union for the sub id, fill in the payload and send it directly. The skill sequence is the bound
 * flow's flowSeqId, or 0 when the binding is not valid, and iUniqueID carries the request's own
 * requestSeqId.
 */
using JALBEREN;
using Moba;
using Moba.Skill;
using MOBAProtocol;

/// <summary>
/// The client-sync requests of skill flows: a chain's state and a flow's targets, sent under the
/// flow's and the request's sequence ids.
/// </summary>
public partial class NetSyncMessage
{
	public void BattleSVRSyncChainStateReq(int objID, SyncChainRequest req)
	{
		CSMsgReqBodyUnion reqbody = CoreEntry.NetConnect.PVPGetMsgReqBody(CSMsgID.CS_MSGID_BATTLESVR_REQ);
		reqbody.stBattlesvrReq.construct();
		// The same sub id goes into the cookie and into the union's construct call, so both name
		// this request.
		reqbody.stBattlesvrReq.stCookie.iSubMsgID = (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SYNC_CHAINSTATE_REQ;
		reqbody.stBattlesvrReq.stReq.construct((long)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SYNC_CHAINSTATE_REQ);

		CSSyncChainStateReq chain = reqbody.stBattlesvrReq.stReq.stSyncChainStateReq;
		chain.iObjID = objID;
		// A target handle that is not valid is sent as object id 0.
		chain.iTargetObjID = req.target.IsVaild() ? req.target.battleActor.behavior.objID : 0;
		chain.iSkillSeq = req.bindingFlow.IsValid() ? req.bindingFlow.flow.flowSeqId : 0;
		chain.iUniqueID = req.requestSeqId;
		chain.bFlag = req.flag;

		CoreEntry.NetConnect.PVPDirectSendMsg(CSMsgID.CS_MSGID_BATTLESVR_REQ,
			CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SYNC_CHAINSTATE_REQ, reqbody);
	}

	public void BattleSVRSyncTargetReq(int objID, SyncTargetsRequest req)
	{
		CSMsgReqBodyUnion reqbody = CoreEntry.NetConnect.PVPGetMsgReqBody(CSMsgID.CS_MSGID_BATTLESVR_REQ);
		reqbody.stBattlesvrReq.construct();
		reqbody.stBattlesvrReq.stCookie.iSubMsgID = (int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SYNC_TARGET_REQ;
		reqbody.stBattlesvrReq.stReq.construct((long)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SYNC_TARGET_REQ);

		CSSyncTargetReq sync = reqbody.stBattlesvrReq.stReq.stSyncTargetReq;
		sync.iObjID = objID;
		sync.iSkillSeq = req.bindingFlow.IsValid() ? req.bindingFlow.flow.flowSeqId : 0;
		sync.iUniqueID = req.requestSeqId;
		// Only valid handles are sent, packed from the start of TargetID, as many as it holds.
		int count = 0;
		for (int i = 0; i < req.targets.Count && count < sync.TargetID.Length; i++)
		{
			if (req.targets[i].IsVaild())
			{
				sync.TargetID[count++] = req.targets[i].battleActor.behavior.objID;
			}
		}
		// The count of packed ids: five targets with two invalid give 3, and ten valid targets
		// with a TargetID of length 8 give 8.
		sync.iTargetNum = count;

		CoreEntry.NetConnect.PVPDirectSendMsg(CSMsgID.CS_MSGID_BATTLESVR_REQ,
			CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SYNC_TARGET_REQ, reqbody);
	}
}
