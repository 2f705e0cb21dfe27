/*
 * Settings-only node: a position name, a Y offset, an output name and flags.
 */
namespace Moba.Skill
{
	public class PositionOffset : SkillNode
	{
		public string mPostionName;
		public float mOffsetY;
		public string mOutName;
		public bool mInput;
		public bool mOnOut;
	}
}
