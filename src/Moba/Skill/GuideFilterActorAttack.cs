/*
 * An attacker name string and three flags, held as data.
 */
namespace Moba.Skill
{
	public class GuideFilterActorAttack : SkillNode
	{
		public string mAttackerName;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
