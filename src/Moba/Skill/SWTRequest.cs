/*
 * Builds a pooled skill request that ties an attacker to a hit actor for one phase of a skill,
 * together with a list of picked actors. ConstructRequest fills it from actor infos and the skill
 * carrier. ExecuteRequest answers locally with the first picked actor that is still valid.
 * SendRequestToNet sends the same data, tagged with the flow and request sequence ids, but only
 * while both the attacker and the hit actor are valid. Deconstruct clears the handles and the list
 * before the object goes back to the pool.
 */
using ZennoNo;
using System.Collections.Generic;
using UnityEngine;

namespace Moba.Skill
{
    public class SWTRequest : SkillRequest
    {
        public BattleActorHandle attacker;
        public BattleActorHandle behit;
        public int skillId;
        public int phase;
		public List<BattleActorHandle> mPickActorList;
        public int poolingIndex = -1;
        public static SWTRequest New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SWTRequest();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SWTRequest(this);
        }
        /// <summary>
        /// Returns this so it can chain onto New(), as ConstructRequest does.
        /// </summary>
        public SWTRequest Construct(SkillFlowHandle _flow, SkillNode _node)
        {
            base.Construct(_flow, _node);
            this.type = RequestType.SkillWinderTie;
            return this;
        }

        public override void Deconstruct()
        {
            attacker.Clear();
            behit.Clear();
            mPickActorList.Clear();
            base.Deconstruct();
        }

        public static SWTRequest ConstructRequest(SkillFlowHandle _flow, SkillNode _node, ActorInfo _attacker, ActorInfo _behiter, int _phase, SkillInfoCarrier _carrier, List<ActorInfo> baList)
        {
            SWTRequest req = New().Construct(_flow, _node);
            req.skillId = _carrier.mobaSkill.skillData.iSkillId;
            req.attacker = BattleActorHandle.CreateHandle(_attacker.battleActor);
            req.behit = BattleActorHandle.CreateHandle(_behiter.battleActor);
            req.phase = _phase;
            req.mPickActorList = BattleActorHandle.CreateHandleList(baList);
            return req;

        }

        public override SkillResponse ExecuteRequest()
        {
            SWTResponse resp = SWTResponse.New();
            resp.attachActor.Clear();
            // Builds a fresh handle for the first valid picked actor and returns at once, so any
            // later entries are ignored. With no list, an empty list or no valid entry, the
            // response keeps its cleared attachActor.
            if (mPickActorList != null && mPickActorList.Count >= 1)
            {
                for (int i = 0; i < mPickActorList.Count; ++i)
                {
                    BattleActorHandle handle = mPickActorList[i];
                    if (handle.IsVaild())
                    {
                        resp.attachActor = BattleActorHandle.CreateHandle(mPickActorList[i].battleActor);
                        return resp;
                    }
                }
            }           
            return resp;
        }

        public override void SendRequestToNet()
        {
            // Read before the validity check. If either actor handle is no longer valid, nothing
            // is sent.
            int flowSeq = bindingFlow.flow.flowSeqId;
            if (attacker.IsVaild() && behit.IsVaild())
            {
                NetSyncMessage.Inst.BattleWinderTieSkillReq(attacker.battleActor.behavior.objID, behit.battleActor.behavior.objID, skillId, flowSeq, requestSeqId, phase, mPickActorList);
            }
        }
    }
}
