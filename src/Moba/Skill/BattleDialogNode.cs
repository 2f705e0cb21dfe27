/*
 * Four strings, three float times (mTimeout, mTimeLength, mMinTimeLength) and nine flags, stored
 * without logic, so whatever reads them decides how the times relate.
 */
namespace Moba.Skill
{
	public class BattleDialogNode : SkillNode
	{
		public string mContent;
		public string mIcon;
		public string mVoice;
		public string mTitle;
		public float mTimeout;
		public bool mNoResponse;
		public float mTimeLength;
		public bool mClick;
		public float mMinTimeLength;
		public bool mIsShieldScreenClick;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
		public bool mIsTopSubtitle;
		public bool mIsBuiltyful;
		public bool mIsShowNexSubtitleTips;
	}
}
