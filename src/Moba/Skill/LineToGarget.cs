/*
 * Actor, target and effect strings with three lowercase flags.
 */
namespace Moba.Skill
{
	public class LineToGarget : SkillNode
	{
		public string mActorName;
		public string mTargetName;
		public string mDirEffect;
		public bool input;
		public bool onStart;
		public bool output;
	}
}
