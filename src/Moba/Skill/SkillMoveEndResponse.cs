/*
 * Pooled response with no data beyond poolingIndex. DeleteThis calls the empty inherited
 * Deconstruct, then gives it to ObjectMemPoolMgr.
 */
namespace Moba.Skill
{
    public class SkillMoveEndResponse : SkillResponse
    {
        public int poolingIndex = -1;
        public static SkillMoveEndResponse New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SkillMoveEndResponse();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SkillMoveEndResponse(this);
        }
    }
}
