/*
 * Settings-only node: a reward type, two int params, a timeout and four flags.
 */
namespace Moba.Skill
{
	public class RequestGuideAward : SkillNode
	{
		public int mClientRewardType;
		public int mParam;
		public int mParam2;
		public float mTimeout;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
		public bool mOutput1;
	}
}
