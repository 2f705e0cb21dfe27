/*
 * Settings-only node: a close flag with input and output flags.
 */
namespace Moba.Skill
{
	public class SetGroupBattleActor : SkillNode
	{
		public bool mIsClose;
		public bool mInput;
		public bool mOutput;
	}
}
