/*
 * Six floats, three position and three rotation, plus three flags, all zero or false by default.
 */
namespace Moba.Skill
{
	public class CameraSetSelfPos : SkillNode
	{
		public float mPosX;
		public float mPosY;
		public float mPosZ;
		public float mRotationX;
		public float mRotationY;
		public float mRotationZ;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
