/*
 * Pooled response with the same two position fields as SkillFlashResponse. Neither is reset by the
 * inherited empty Deconstruct when DeleteThis hands it back.
 */
using ZennoNo;

namespace Moba.Skill
{
    public class SkillMoveResponse : SkillResponse
    {
        public LogicVector3 mStartPos;
        public LogicVector3 mPoint;
        public int poolingIndex = -1;
        public static SkillMoveResponse New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SkillMoveResponse();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SkillMoveResponse(this);
        }
    }
}
