namespace Moba.Skill
{
	/// <summary>
	/// A skill an actor has, with its cool-down.
	/// </summary>
	public class MobaSkill
	{
		public MobaSkillData skillData = new MobaSkillData();
		public int iRestCoolDownFrames;
	}
}
