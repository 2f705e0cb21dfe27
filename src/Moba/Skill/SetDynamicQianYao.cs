/*
 * Settings-only node with a single input flag and nothing else.
 */
namespace Moba.Skill
{
	public class SetDynamicQianYao : SkillNode
	{
		public bool mInput;
	}
}
