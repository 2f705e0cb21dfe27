/*
 * Pooled request for a skill-driven move of an attacker from its current position to a target over
 * a given time. ConstructRequest samples the actor's position as both the start and the
 * current-run point. ExecuteRequest returns a local response with the start and target.
 * SendRequestToNet builds a two-point path, derives a speed from the path length and the move
 * time, and sends it with the move-path, flow and request sequence ids while the attacker is
 * valid.
 */
using ZennoNo;
using System.Collections.Generic;
using UnityEngine;

namespace Moba.Skill
{
    public class SkillMoveRequest : SkillRequest
    {
        public BattleActorHandle attacker;
        public LogicVector3 curRun_pos;
        public LogicVector3 src_pos;
        public LogicVector3 target_pos;
        public int skillId;
        public int moveTime;
        public int poolingIndex = -1;
        public static SkillMoveRequest New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SkillMoveRequest();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SkillMoveRequest(this);
        }
        public SkillMoveRequest Construct(SkillFlowHandle _flow, SkillNode _node)
        {
            base.Construct(_flow, _node);
            this.type = RequestType.SkillMoveReq;
            return this;
        }

        public override void Deconstruct()
        {
            attacker.Clear();
            base.Deconstruct();
        }

        public static SkillMoveRequest ConstructRequest(SkillFlowHandle _flow, SkillNode _node, ActorInfo _attacker, LogicVector3 pos, SkillInfoCarrier _carrier, int time)
        {
            SkillMoveRequest req = New().Construct(_flow, _node);
            req.skillId = _carrier.mobaSkill.skillData.iSkillId;
            req.attacker = BattleActorHandle.CreateHandle(_attacker.battleActor);
            // Both positions are sampled from the same actor position, so src_pos and curRun_pos
            // are equal at construction. Each is converted from float with LogicVector3.FromFloat.
            req.src_pos = LogicVector3.FromFloat(_attacker.battleActor.GetActorPosition());
            req.target_pos = pos;
            req.curRun_pos = LogicVector3.FromFloat(_attacker.battleActor.GetActorPosition());
            req.moveTime = time;
            return req;
        }

        public override SkillResponse ExecuteRequest()
        {
            SkillMoveResponse resp = SkillMoveResponse.New();
            resp.mStartPos = src_pos;
            resp.mPoint = target_pos;
            return resp;
        }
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
        /// <summary>
        /// Speed is the magnitudeD4 distance between the first two points, times 10000, divided by
        /// moveTime using integer division. For example, a distance of 500 with moveTime 1000 gives
        /// 500 * 10000 / 1000 = 5000. This needs at least two points and a nonzero moveTime, and
        /// dis * 10000 overflows int for very large distances.
        /// </summary>
        private int GetSpeed(List<LogicVector3> posList)
        {
            int dis = (posList[1] - posList[0]).magnitudeD4;
            int speed = dis * 10000 / moveTime;
            return speed;
        }

        public override void SendRequestToNet()
        {
            // The path is rebuilt on each call as [src_pos, target_pos], matching the two indices
            // that GetSpeed reads.
            List<LogicVector3> posList = new List<LogicVector3>();
            posList.Add(src_pos);
            posList.Add(target_pos);

            int moveSeq = GetMoveSeq();
            int speed = GetSpeed(posList);
            int flowSeq = bindingFlow.flow.flowSeqId;
            if (attacker.IsVaild())
            {
                NetSyncMessage.Inst.BattleSkillMove(attacker.battleActor.behavior.objID, moveSeq, posList, curRun_pos, skillId,
                    speed, flowSeq, requestSeqId);
            }
        }
    }
}
