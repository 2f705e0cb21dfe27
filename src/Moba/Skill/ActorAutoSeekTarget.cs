/*
 * Same layout as ActorAutoNormalAttack: one actor name and three flags, with no logic.
 */
namespace Moba.Skill
{
	public class ActorAutoSeekTarget : SkillNode
	{
		public string mActorName;
		public bool mAutoSeekTargetEnable;
		public bool mInput;
		public bool mOnOut;
	}
}
