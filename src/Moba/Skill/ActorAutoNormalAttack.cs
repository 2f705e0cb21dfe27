/*
 * Field-only SkillNode subclass: an actor name, null by default, and three flags that start false.
 */
namespace Moba.Skill
{
	public class ActorAutoNormalAttack : SkillNode
	{
		public string mActorName;
		public bool mAutoNomralAttackEnable;
		public bool mInput;
		public bool mOnOut;
	}
}
