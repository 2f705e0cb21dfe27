namespace Moba.Skill
{
	public class MobaSkillData
	{
		public int iSkillId;
	}
}
