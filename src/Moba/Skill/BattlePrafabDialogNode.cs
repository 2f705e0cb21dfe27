/*
 * The same time and click fields as BattleDialogNode, but only voice and prefab strings.
 */
namespace Moba.Skill
{
	public class BattlePrafabDialogNode : SkillNode
	{
		public string mVoice;
		public string mPrefab;
		public float mTimeout;
		public bool mNoResponse;
		public float mTimeLength;
		public bool mClick;
		public float mMinTimeLength;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
