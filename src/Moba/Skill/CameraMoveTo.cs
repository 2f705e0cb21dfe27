/*
 * Has both a target position name and explicit X, Y and Z floats, plus a time and five flags.
 */
namespace Moba.Skill
{
	public class CameraMoveTo : SkillNode
	{
		public string mTargetPosName;
		public float mPosX;
		public float mPosY;
		public float mPosZ;
		public float mTime;
		public bool mIsEndBindTarget;
		public bool mIsAdjustY;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
