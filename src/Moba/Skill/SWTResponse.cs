/*
 * Pooled response tied to an actor. New takes an instance from ObjectMemPoolMgr.Inst. DeleteThis
 * runs Deconstruct, clearing attachActor before the base step, then hands the object back.
 */
namespace Moba.Skill
{
    public class SWTResponse : SkillResponse
    {
        public BattleActorHandle attachActor;
        public int poolingIndex = -1;
        public static SWTResponse New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SWTResponse();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SWTResponse(this);
        }

        public override void Deconstruct()
        {
            attachActor.Clear();
            base.Deconstruct();
        }
    }
}
