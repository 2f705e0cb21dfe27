/*
 * An actor name and six flags; mIsLeaveBattle and mIsJoinBattle are separate fields, so both may
 * be true.
 */
namespace Moba.Skill
{
	public class GuideIsActorInBattle : SkillNode
	{
		public string mActorName;
		public bool mIsLeaveBattle;
		public bool mIsJoinBattle;
		public bool mInput;
		public bool mOnStart;
		public bool mOnOut1;
		public bool mOnOut2;
	}
}
