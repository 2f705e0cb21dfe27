namespace Moba.Skill
{
	public class MobaSkill
	{
		public MobaSkillData skillData;
		public int iRestCoolDownFrames;
	}
}
