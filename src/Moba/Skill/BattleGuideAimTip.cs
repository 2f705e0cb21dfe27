/*
 * An int mTaskState, context and voice strings, two float times and three flags.
 */
namespace Moba.Skill
{
	public class BattleGuideAimTip : SkillNode
	{
		public int mTaskState;
		public string mContext;
		public float mTimeout;
		public float mTimeLength;
		public string mVoice;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
