/*
 * Settings-only node: four int resource ids, an actor name and effect path, plus input, start and
 * four numbered output flags.
 */
namespace Moba.Skill
{
	public class PVCGuideAims : SkillNode
	{
		public int mFirstLineTowerResId;
		public int mSecondLineTowerResId;
		public int mThirdLineTowerResId;
		public int mBaseResId;
		public string mActorName;
		public string mDirEffect;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput1;
		public bool mOutput2;
		public bool mOutput3;
		public bool mOutput4;
	}
}
