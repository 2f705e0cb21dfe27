/*
 * Pooled request for a flash move of an actor from its current position to a target point during a
 * skill flow. ConstructRequest records the attacker handle, the skill id and both positions.
 * ExecuteRequest replies locally with a response that carries the start and target points.
 * SendRequestToNet sends those points together with the flow, request and current move-path
 * sequence ids.
 */
using ZennoNo;
using UnityEngine;

namespace Moba.Skill
{
    public class SkillFlashRequest : SkillRequest
    {
        public BattleActorHandle attacker;
        public LogicVector3 src_pos;
        public LogicVector3 target_pos;
        public int skillId;
        public int poolingIndex = -1;
        public static SkillFlashRequest New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SkillFlashRequest();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SkillFlashRequest(this);
        }
        public SkillFlashRequest Construct(SkillFlowHandle _flow, SkillNode _node)
        {
            base.Construct(_flow, _node);
            this.type = RequestType.SkillFlashReq;
            return this;
        }

        public override void Deconstruct()
        {
            attacker.Clear();
            base.Deconstruct();
        }

        public static SkillFlashRequest ConstructRequest(SkillFlowHandle _flow, SkillNode _node, ActorInfo _attacker, LogicVector3 pos, SkillInfoCarrier _carrier)
        {
            SkillFlashRequest req = New().Construct(_flow, _node);
            req.skillId = _carrier.mobaSkill.skillData.iSkillId;
            req.attacker = BattleActorHandle.CreateHandle(_attacker.battleActor);
            // The start is sampled at construction time, so movement of the actor before sending
            // does not change it.
            req.src_pos = _attacker.Transform.position;
            req.target_pos = pos;
            return req;
        }
        /// <summary>
        /// Returns the actor's current move-path sequence id. Returns 0 when the handle is invalid
        /// or when the actor's command executor is not a PvpMyActorExecute.
        /// </summary>
        private int GetMoveSeq()
        {
            int moveSeq = 0;
            if (attacker.IsVaild())
            {
                PvpMyActorExecute pvpCmd =
                    attacker.battleActor.behavior.mCmdExecute as PvpMyActorExecute;
                if (pvpCmd != null)
                {
                    moveSeq = pvpCmd.movePathParam.SeqId;
                }
            }
            return moveSeq;
        }

        public override SkillResponse ExecuteRequest()
        {
            SkillFlashResponse resp = SkillFlashResponse.New();
            resp.mStartPos = src_pos;
            resp.mPoint = target_pos;
            return resp;
        }

        public override void SendRequestToNet()
        {
            // Computed before the validity check. GetMoveSeq falls back to 0 for an invalid
            // attacker, and in that case nothing is sent anyway.
            int curMoveSeq = GetMoveSeq();
            if (attacker.IsVaild())
            {
                NetSyncMessage.Inst.BattleFlashMoveReq(attacker.battleActor.behavior.objID, src_pos, target_pos, skillId,
                    bindingFlow.flow.flowSeqId, requestSeqId, curMoveSeq, 0);
            }
        }
    }
}
