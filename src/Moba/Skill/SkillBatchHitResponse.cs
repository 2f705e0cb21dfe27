/*
 * Pooled response with no fields of its own: New draws an instance from the shared pool, and
 * DeleteThis resets it through Deconstruct before handing it back.
 */
using ZennoNo;
using UnityEngine;

namespace Moba.Skill
{
    public class SkillBatchHitResponse : SkillResponse
    {
        public int poolingIndex = -1;
        public static SkillBatchHitResponse New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SkillBatchHitResponse();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SkillBatchHitResponse(this);
        }
    }
}
