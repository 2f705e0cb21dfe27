/*
 * An actor name, an integer mLevel defaulting to 0, and three flags.
 */
namespace Moba.Skill
{
	public class ActorLevelUp : SkillNode
	{
		public string mActorName;
		public int mLevel;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
