/*
 * Refers to positions by int fields, not names, plus a three-float offset and three flags.
 */
namespace Moba.Skill
{
	public class CalcPosition : SkillNode
	{
		public int mBasePosVar;
		public int mOutPosVar;
		public float mOffsetX;
		public float mOffsetY;
		public float mOffsetZ;
		public bool bNotAtObstacle;
		public bool mInput;
		public bool mOnOut;
	}
}
