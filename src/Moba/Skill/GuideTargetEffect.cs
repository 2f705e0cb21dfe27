/*
 * Two lowercase flags, input and onStart, and nothing else.
 */
namespace Moba.Skill
{
	public class GuideTargetEffect : SkillNode
	{
		public bool input;
		public bool onStart;
	}
}
