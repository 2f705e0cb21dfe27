using System.Collections.Generic;

namespace Moba.Skill
{
	/// <summary>
	/// Keeps the skill flows that are running.
	/// </summary>
	public class SkillFlowMgr
	{
		private readonly List<object> m_flows = new List<object>();

		public int GetSkillFlowNum()
		{
			return m_flows.Count;
		}
	}
}
