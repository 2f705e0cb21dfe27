namespace Moba.Skill
{
	/// <summary>
	/// A copyable reference to a skill flow; an invalid handle holds no flow.
	/// </summary>
	public struct SkillFlowHandle
	{
		public SkillFlow flow;

		public bool IsValid()
		{
			return flow != null;
		}

		public void SetInvalid()
		{
			flow = null;
		}
	}
}
