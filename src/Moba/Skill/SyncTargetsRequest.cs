/*
 * Pooled client-sync request that carries an attacker and a list of target handles. Three
 * ConstructRequest overloads fill the list from one optional actor, from a ready handle list or
 * from a list of actor infos. ExecuteRequest hands the same list instance to a pooled response.
 * SendRequestToNet passes the whole request along with the attacker's object id while the attacker
 * is valid. Deconstruct clears every handle and empties the list before pooling.
 */
using ZennoNo;
using System.Collections.Generic;
using UnityEngine;

namespace Moba.Skill
{
    public class SyncTargetsRequest : SkillRequest
    {
        public BattleActorHandle attacker;
        public int poolingIndex = -1;
        /// <summary>
        /// Created along with the instance and kept through pooling. Two of the ConstructRequest
        /// overloads replace it with another list.
        /// </summary>
        public List<BattleActorHandle> targets = new List<BattleActorHandle>();

        public static SyncTargetsRequest New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SyncTargetsRequest();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SyncTargetsRequest(this);
        }
        public static SyncTargetsRequest ConstructRequest(SkillFlowHandle _flow, SkillNode _node, ActorInfo _attacker, ActorInfo _behit)
        {
            SyncTargetsRequest req = New().Construct(_flow, _node);
            req.attacker = BattleActorHandle.CreateHandle(_attacker.battleActor);
            // Emptied first because a pooled instance may still hold old targets. A null _behit
            // leaves the list empty.
            req.targets.Clear();
            if (_behit != null)
            {
                req.targets.Add(BattleActorHandle.CreateHandle(_behit.battleActor));
            }
            return req;
        }

        public static SyncTargetsRequest ConstructRequest(SkillFlowHandle _flow, SkillNode _node, ActorInfo _attacker, List<BattleActorHandle> actorList)
        {
            SyncTargetsRequest req = New().Construct(_flow, _node);
            req.attacker = BattleActorHandle.CreateHandle(_attacker.battleActor);
            req.targets.Clear();
            if (actorList != null)
            {
                // Takes the caller's list itself rather than copying it, so later changes on
                // either side are shared. A null list keeps the cleared one.
                req.targets = actorList;
            }
            return req;
        }

        public static SyncTargetsRequest ConstructRequest(SkillFlowHandle _flow, SkillNode _node, ActorInfo _attacker, List<ActorInfo> _behit)
        {
            SyncTargetsRequest req = New().Construct(_flow, _node);
            req.attacker = BattleActorHandle.CreateHandle(_attacker.battleActor);
            req.targets.Clear();
            if (_behit != null)
            {
                // Replaces the list with the one returned by CreateHandleList. A null _behit keeps
                // the cleared list.
                req.targets = BattleActorHandle.CreateHandleList(_behit);
            }
            return req;
        }


        /// <summary>
        /// for class SyncTargetsRequest constructor
        /// </summary>
        public SyncTargetsRequest Construct(SkillFlowHandle _flow, SkillNode _node)
        {
            base.Construct(_flow, _node);
            this.type = RequestType.ClientSync;
            return this;
        }

        public override void Deconstruct()
        {
            attacker.Clear();
            for (int i = 0; i < targets.Count; ++i)
            {
                targets[i].Clear();
            }
            targets.Clear();
            base.Deconstruct();
        }
        public override SkillResponse ExecuteRequest()
        {
            SyncTargetsRespone resp = SyncTargetsRespone.New();
            // Shares the same list instance, not a copy, so the targets must be read before this
            // request is deconstructed.
            resp.targets = targets;
            return resp;
        }

        public override void SendRequestToNet()
        {
            if (attacker.IsVaild())
            {
                NetSyncMessage.Inst.BattleSVRSyncTargetReq(attacker.battleActor.behavior.objID, this);
            }
        }
    }
}
