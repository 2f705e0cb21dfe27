using System.Collections.Generic;

namespace Moba.Skill
{
	/// <summary>
	/// Keeps the skill flows that are running.
	/// </summary>
	public class SkillFlowMgr
	{
		private readonly List<SkillFlow> m_flows = new List<SkillFlow>();

		public int GetSkillFlowNum()
		{
			return m_flows.Count;
		}

		// A flow made from its template plays from then on; built again it is still the one flow.
		public void AddFlow(SkillFlow flow)
		{
			if (!m_flows.Contains(flow))
			{
				m_flows.Add(flow);
			}
		}

		// The flows of a battle end with it.
		public void ClearFlows()
		{
			m_flows.Clear();
		}
	}
}
