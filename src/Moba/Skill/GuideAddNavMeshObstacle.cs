/*
 * Three position floats, X and Y scale only, a Y rotation, two strings and three flags.
 */
namespace Moba.Skill
{
	public class GuideAddNavMeshObstacle : SkillNode
	{
		public float mPosX;
		public float mPosY;
		public float mPosZ;
		public float mScaleX;
		public float mScaleY;
		public float mRotateY;
		public string mName;
		public string mPrefab;
		public bool mIsActive;
		public bool mInput;
		public bool mOutput;
	}
}
