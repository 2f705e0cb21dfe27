/*
 * Two position names, iPhase and posType ints, a float maxDisLen and two flags.
 */
namespace Moba.Skill
{
	public class GetAroundPosNode : SkillNode
	{
		public string mVarPosName;
		public string mSrcPosName;
		public int iPhase;
		public float maxDisLen;
		public int posType;
		public bool mInput;
		public bool mOnOut;
	}
}
