/*
 * Settings-only node: an operation name, three int params, an interaction type, voice and title
 * strings, timeouts, title layout and offset, and four flags.
 */
namespace Moba.Skill
{
	public class SelectAimHero : SkillNode
	{
		public string mOpName;
		public int mParam;
		public int mParam2;
		public int mParam3;
		public int mInterType;
		public string mVoice;
		public string mTitle;
		public float mTimeout;
		public float mMinIntractTime;
		public bool isAutoAdd;
		public int opTitleHType;
		public int opTitleVType;
		public float opTitleOffsetX;
		public float opTitleOffsetY;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
		public bool mOutput1;
	}
}
