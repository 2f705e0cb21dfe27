/*
 * Tips and voice strings, a float mDelayHide, and four flags led by mShow.
 */
namespace Moba.Skill
{
	public class LeftTaskTips : SkillNode
	{
		public bool mShow;
		public string mTips;
		public float mDelayHide;
		public string mVoice;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
