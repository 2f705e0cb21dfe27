namespace Moba.Skill
{
	/// <summary>
	/// A reference to a skill flow that may have ended.
	/// </summary>
	public class SkillFlowHandle
	{
		public SkillFlow flow;

		public bool IsValid()
		{
			return flow != null;
		}
	}
}
