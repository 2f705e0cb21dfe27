/*
 * Pooled response with no fields of its own: New draws an instance from the shared pool, and
 * DeleteThis resets it and hands it back.
 */
using ZennoNo;
using UnityEngine;

namespace Moba.Skill
{
    public class BreakResponse : SkillResponse
    {
        public int poolingIndex = -1;
        public static BreakResponse New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_BreakResponse();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_BreakResponse(this);
        }
    }
}
