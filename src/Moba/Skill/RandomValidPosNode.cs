/*
 * Settings-only node: variable and center names, a radius and two flags.
 */
namespace Moba.Skill
{
	public class RandomValidPosNode : SkillNode
	{
		public string mVarPosName;
		public string mCenterName;
		public float mRadius;
		public bool mInput;
		public bool mOnOut;
	}
}
