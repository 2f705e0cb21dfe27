/*
 * Pooled response with an index and a LogicVector3 position. It does not override Deconstruct, so
 * DeleteThis hands the object back to ObjectMemPoolMgr with mIndex and mPos as they were.
 */
using ZennoNo;

namespace Moba.Skill
{
    public class SkillHeroCloneResponse : SkillResponse
    {
        public int mIndex;
        public LogicVector3 mPos;
        public int poolingIndex = -1;
        public static SkillHeroCloneResponse New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SkillHeroCloneResponse();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SkillHeroCloneResponse(this);
        }
    }
}
