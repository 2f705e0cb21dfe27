/*
 * Pooled client-sync request that carries an attacker, a target and a signed flag for a chain
 * state. ConstructRequest wraps both actors in handles. ExecuteRequest puts the handles and the
 * flag into a pooled response. SendRequestToNet passes the whole request along with the attacker's
 * object id, but only while the attacker is valid.
 */
using ZennoNo;
using UnityEngine;

namespace Moba.Skill
{
    public class SyncChainRequest : SkillRequest
    {
        public BattleActorHandle attacker;
        public BattleActorHandle target;
        public sbyte flag;
        public int poolingIndex = -1;
        public static SyncChainRequest New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SyncChainRequest();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SyncChainRequest(this);
        }
        public static SyncChainRequest ConstructRequest(SkillFlowHandle _flow, SkillNode _node, ActorInfo _attacker, ActorInfo _target, sbyte _flag)
        {
            SyncChainRequest req = New().Construct(_flow, _node);
            req.attacker = BattleActorHandle.CreateHandle(_attacker.battleActor);
            req.target = BattleActorHandle.CreateHandle(_target.battleActor);
            req.flag = _flag;
            return req;
        }


        /// <summary>
        /// for class SyncChainRequest constructor
        /// </summary>
        public SyncChainRequest Construct(SkillFlowHandle _flow, SkillNode _node)
        {
            base.Construct(_flow, _node);
            this.type = RequestType.ClientSync;
            return this;
        }

        public override void Deconstruct()
        {
            attacker.Clear();
            target.Clear();
            // Reset to 0 along with the handles, so a reused pooled instance starts with no flag.
            flag = 0;
            base.Deconstruct();
        }
        public override SkillResponse ExecuteRequest()
        {
            SyncChainRespone resp = SyncChainRespone.New();
            // Reads the handles and the flag at execution time, before Deconstruct resets them.
            resp.attacker = attacker;
            resp.target = target;
            resp.flag = flag;
            return resp;
        }

        public override void SendRequestToNet()
        {        
            if (attacker.IsVaild())
            {
                // Passes this request itself, so the attacker, target and flag must still be set
                // when it is sent.
                NetSyncMessage.Inst.BattleSVRSyncChainStateReq(attacker.battleActor.behavior.objID, this);
            }          
        }
    }
}
