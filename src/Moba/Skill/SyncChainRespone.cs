/*
 * Pooled response linking an attacker and a target with an sbyte flag. DeleteThis first runs
 * Deconstruct, which clears both handles and zeroes flag before the base step, then hands the
 * object to ObjectMemPoolMgr.
 */
namespace Moba.Skill
{
    public class SyncChainRespone : SkillResponse
    {
        public BattleActorHandle attacker;
        public BattleActorHandle target;
        public sbyte flag;
        public int poolingIndex = -1;
        public static SyncChainRespone New()
        {
            return ObjectMemPoolMgr.Inst.New_Moba_Skill_SyncChainRespone();
        }
        public override void DeleteThis()
        {
            Deconstruct();
            ObjectMemPoolMgr.Inst.Delete_Moba_Skill_SyncChainRespone(this);
        }

        public override void Deconstruct()
        {
            attacker.Clear();
            target.Clear();
            flag = 0;
            base.Deconstruct();
        }
    }
}
