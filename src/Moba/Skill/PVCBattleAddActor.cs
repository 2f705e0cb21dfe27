/*
 * Settings-only node: an int actor type and input and output flags.
 */
namespace Moba.Skill
{
	public class PVCBattleAddActor : SkillNode
	{
		public int mActorType;
		public bool mInput;
		public bool mOutput;
	}
}
