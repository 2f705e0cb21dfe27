/*
 * Settings-only node: input and output flags and a total time.
 */
namespace Moba.Skill
{
	public class SetSkillCantBreakNode : SkillNode
	{
		public bool mInput;
		public bool mOnOut;
		public float mTotalTime;
	}
}
