/*
 * Actor and target names, a float mTargetLockTime and two flags, with no logic.
 */
namespace Moba.Skill
{
	public class ActorSetTarget : SkillNode
	{
		public string mActorName;
		public string mTargetVarName;
		public float mTargetLockTime;
		public bool mInput;
		public bool mOnOut;
	}
}
