namespace Moba.Skill
{
	public class SkillInfoCarrier
	{
		public int iInstId;
	}
}
