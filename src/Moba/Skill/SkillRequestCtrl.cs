namespace Moba.Skill
{
	/// <summary>
	/// Holds the request a skill flow has open with the server.
	/// </summary>
	public class SkillRequestCtrl
	{
		public SkillRequest handle;
	}
}
