/*
 * Settings-only node: a show flag with input, start and output flags.
 */
namespace Moba.Skill
{
	public class SetTopHPShowNode : SkillNode
	{
		public bool mIsShowTopHP;
		public bool mInput;
		public bool mOnStart;
		public bool mOutput;
	}
}
