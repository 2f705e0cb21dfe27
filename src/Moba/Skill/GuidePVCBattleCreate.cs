/*
 * Only two flags, mInput and mOutput, and no other data.
 */
namespace Moba.Skill
{
	public class GuidePVCBattleCreate : SkillNode
	{
		public bool mInput;
		public bool mOutput;
	}
}
