using System.Collections.Generic;

namespace Moba.Skill
{
    public class SyncTargetsRespone : SkillResponse
    {
        public List<BattleActorHandle> targets;
        public int poolingIndex = -1;
        public static SyncTargetsRespone New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SyncTargetsRespone();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SyncTargetsRespone(this);
        }

        /// <summary>
        /// The list belongs to the request that made this response, so it is dropped, not cleared.
        /// </summary>
        public override void Deconstruct()
        {
            targets = null;
            base.Deconstruct();
        }
    }
}
