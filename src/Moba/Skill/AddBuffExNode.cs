/*
 * Two names, a phase int, a float mMaxWaitNetTime, mInput and three further flags.
 */
namespace Moba.Skill
{
	public class AddBuffExNode : SkillNode
	{
		public string mAttackName;
		public string mBehitName;
		public int mPhase;
		public float mMaxWaitNetTime;
		public bool mInput;
		public bool mOnFailedOut;
		public bool mOnTimeOutOut;
		public bool mOnSuccessOut;
	}
}
