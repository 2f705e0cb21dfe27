namespace Moba.Skill
{
	/// <summary>
	/// The skill module a node belongs to.
	/// </summary>
	public class SkillModule
	{
	}
}
