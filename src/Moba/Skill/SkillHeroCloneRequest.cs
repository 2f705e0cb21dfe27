/*
 * Pooled request asking for a hero's clones to be placed at a list of points during one phase of a
 * skill. Unlike the handle-based requests, it holds the flow handle, the actor and the skill
 * carrier as direct references, and Deconstruct drops them before pooling. ExecuteRequest answers
 * locally with the point at index 0. SendRequestToNet sends the actor's object id, the skill id,
 * the sequence ids, the phase and the whole point list.
 */
using ZennoNo;
using System.Collections.Generic;
using UnityEngine;

namespace Moba.Skill
{
    public class SkillHeroCloneRequest : SkillRequest
    {
        public SkillFlowHandle mFlow;

        public BattleActor mActor;

        public int mPhase;

        public int skillId;

        public SkillInfoCarrier mSkillInfo;

        /// <summary>
        /// Holds the caller's list itself, not a copy. Deconstruct only drops the reference.
        /// </summary>
        public List<LogicVector3> mListPoint;
        public int poolingIndex = -1;
        public static SkillHeroCloneRequest New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SkillHeroCloneRequest();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SkillHeroCloneRequest(this);
        }
        public SkillHeroCloneRequest Construct(SkillFlowHandle _flow, SkillNode _node)
        {
            base.Construct(_flow, _node);
            this.type = RequestType.SkillHeroCloneReq;
            return this;
        }

        public override void Deconstruct()
        {
            mFlow.SetInvalid();
            mActor = null;
            mSkillInfo = null;
            mListPoint = null;
            base.Deconstruct();
        }

        public static SkillHeroCloneRequest ConstructRequest(SkillFlowHandle _flow, BattleActor _actor, int _phase, SkillInfoCarrier _skillinfo, SkillNode _node, List<LogicVector3> lstPoint)
        {
            SkillHeroCloneRequest req = New().Construct(_flow, _node);
            req.mFlow = _flow;
            req.mActor = _actor;
            req.mPhase = _phase;
            req.skillId = _skillinfo.mobaSkill.skillData.iSkillId;
            req.mSkillInfo = _skillinfo;
            req.mListPoint = lstPoint;
            return req;
        }

        public override SkillResponse ExecuteRequest()
        {
            SkillHeroCloneResponse resp = SkillHeroCloneResponse.New();
            resp.mIndex = 0;
            // Needs at least one point: an empty list throws ArgumentOutOfRangeException and a
            // null list throws NullReferenceException.
            resp.mPos = mListPoint[0];
            return resp;
        }

        public override void SendRequestToNet()
        {
            int flowSeq = bindingFlow.flow.flowSeqId;
            // mActor is dereferenced directly, so this must run before Deconstruct sets it to
            // null.
            NetSyncMessage.Inst.BattleSRVSplitRequest(mActor.behavior.objID, skillId, flowSeq, requestSeqId, mPhase, mListPoint);                     
        }
    }    
}
