/*
 * An int actor variable, a float time, an int message and two flags.
 */
namespace Moba.Skill
{
	public class LockMoveDir : SkillNode
	{
		public int mActorVar;
		public float mTime;
		public int mFinishMessage;
		public bool mInput;
		public bool output;
	}
}
