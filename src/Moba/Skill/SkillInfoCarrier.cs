namespace Moba.Skill
{
	/// <summary>
	/// The skill a flow plays for.
	/// </summary>
	public class SkillInfoCarrier
	{
		public MobaSkill mobaSkill;
		public int iInstId;
	}
}
