/*
 * Settings-only node: one open flag with input and output flags.
 */
namespace Moba.Skill
{
	public class SetBattleAllActorAI : SkillNode
	{
		public bool mIsOpen;
		public bool mInput;
		public bool mOutput;
	}
}
