/*
 * Settings-only node: one input flag and two outcome flags, onYes and onNo.
 */
namespace Moba.Skill
{
	public class SNIf5v5 : SkillNode
	{
		public bool input;
		public bool onYes;
		public bool onNo;
	}
}
