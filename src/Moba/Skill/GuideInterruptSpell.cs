/*
 * Holds only three flags and no other data.
 */
namespace Moba.Skill
{
	public class GuideInterruptSpell : SkillNode
	{
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
