/*
 * An actor name, an int mBuffId that is 0 by default, and three flags.
 */
namespace Moba.Skill
{
	public class IsHaveBuff : SkillNode
	{
		public string mActorName;
		public int mBuffId;
		public bool mInput;
		public bool mOnOutYes;
		public bool mOnOutNo;
	}
}
