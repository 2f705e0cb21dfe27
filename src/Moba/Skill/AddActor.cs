/*
 * Holds ids, a name, a three-float position, direction and type ints, and flags, all public and at
 * their defaults until set.
 */
namespace Moba.Skill
{
	public class AddActor : SkillNode
	{
		public int mActorId;
		public string mActorName;
		public int mTeamId;
		public int mAI;
		public float mPosX;
		public float mPosY;
		public float mPosZ;
		/// <summary>
		/// Lowercase level is the one field here without the m prefix.
		/// </summary>
		public int level;
		public bool mIsOffsetPos;
		public string mBasePosName;
		public int mDir;
		public int mActorType;
		public int mStoryActorType;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
