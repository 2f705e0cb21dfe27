/*
 * An actor name, only X and Z floats with no Y, and three flags.
 */
namespace Moba.Skill
{
	public class ActorMoveTo : SkillNode
	{
		public string mActorName;
		public float mPosX;
		public float mPosZ;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
