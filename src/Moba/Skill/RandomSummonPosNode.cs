/*
 * Settings-only node: a position variable name, a phase and two flags.
 */
namespace Moba.Skill
{
	public class RandomSummonPosNode : SkillNode
	{
		public string mVarPosName;
		public int iPhase;
		public bool mInput;
		public bool mOnOut;
	}
}
