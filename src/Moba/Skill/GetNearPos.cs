/*
 * Two names, the floats mMinDistance and mMaxDistance, and two flags.
 */
namespace Moba.Skill
{
	public class GetNearPos : SkillNode
	{
		public string mVarName;
		public string mOutPosVarName;
		public float mMinDistance;
		public float mMaxDistance;
		public bool mInput;
		public bool mOnOut;
	}
}
