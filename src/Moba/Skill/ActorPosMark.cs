/*
 * Two names, an integer mOpType defaulting to 0, and two flags.
 */
namespace Moba.Skill
{
	public class ActorPosMark : SkillNode
	{
		public string mActorName;
		public string mTargetName;
		public int mOpType;
		public bool mInput;
		public bool mOnOut;
	}
}
