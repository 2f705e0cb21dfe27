/*
 * Pooled request marking the end of a skill-driven move of an attacker toward a target point.
 * ConstructRequest records the attacker handle, the skill id and the target. ExecuteRequest
 * returns a pooled end-of-move response, and SendRequestToNet sends nothing, so this request is
 * resolved only locally.
 */
using ZennoNo;
using UnityEngine;

namespace Moba.Skill
{
    public class SkillMoveEndRequest : SkillRequest
    {
        public BattleActorHandle attacker;
        public LogicVector3 target_pos;
        public int skillId;
        public int poolingIndex = -1;
        public static SkillMoveEndRequest New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SkillMoveEndRequest();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SkillMoveEndRequest(this);
        }
        public SkillMoveEndRequest Construct(SkillFlowHandle _flow, SkillNode _node)
        {
            base.Construct(_flow, _node);
            this.type = RequestType.SkillMoveEndReq;
            return this;
        }

        /// <summary>
        /// Clears the attacker handle before the base cleanup, so a pooled instance is not left
        /// pointing at an actor.
        /// </summary>
        public override void Deconstruct()
        {
            attacker.Clear();
            base.Deconstruct();
        }

        public static SkillMoveEndRequest ConstructRequest(SkillFlowHandle _flow, SkillNode _node, ActorInfo _attacker, LogicVector3 pos, SkillInfoCarrier _carrier)
        {
            SkillMoveEndRequest req = New().Construct(_flow, _node);
            req.skillId = _carrier.mobaSkill.skillData.iSkillId;
            req.attacker = BattleActorHandle.CreateHandle(_attacker.battleActor);
            req.target_pos = pos;
            return req;
        }

        public override SkillResponse ExecuteRequest()
        {
            // No field of the response is filled from this request.
            SkillMoveEndResponse resp = SkillMoveEndResponse.New();
            return resp;
        }

        /// <summary>
        /// Left empty, so no part of this request reaches the network.
        /// </summary>
        public override void SendRequestToNet()
        {
        }

    }
}
