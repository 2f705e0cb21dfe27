/*
 * Settings-only node: a phase, actor, position and direction names, and two flags.
 */
namespace Moba.Skill
{
	public class SkillEffectWithPos : SkillNode
	{
		public int phase;
		public string mActorName;
		public string mPosName;
		public string mDirName;
		public bool input;
		public bool OutOnStart;
	}
}
