/*
 * Pooled response carrying two LogicVector3 positions. New takes it from ObjectMemPoolMgr.Inst.
 * Deconstruct is the inherited empty one, so DeleteThis resets neither position before handing it
 * back.
 */
using ZennoNo;

namespace Moba.Skill
{
    public class SkillFlashResponse : SkillResponse
    {
        public LogicVector3 mStartPos;
        public LogicVector3 mPoint;
        public int poolingIndex = -1;
        public static SkillFlashResponse New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SkillFlashResponse();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SkillFlashResponse(this);
        }
    }
}
