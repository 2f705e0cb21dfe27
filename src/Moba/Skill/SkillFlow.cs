using System.Collections.Generic;

namespace Moba.Skill
{
	/// <summary>
	/// One playing of a skill: its sequence id, the skill and the request it has open with the
	/// server. Made from a template flow, it holds a clone of each template node and
	/// keeps them cached by their template node, so a flow built again refills its own nodes.
	/// </summary>
	public class SkillFlow
	{
		public int flowSeqId;
		public SkillInfoCarrier skillInfo = new SkillInfoCarrier();
		public MobaSkillData skillData = new MobaSkillData();
		public SkillRequestCtrl requestCtrl;
		public SkillFlow template;
		public List<SkillNode> nodes = new List<SkillNode>();
		private Dictionary<SkillNode, SkillNode> m_cacheNodes = new Dictionary<SkillNode, SkillNode>();

		public SkillFlow()
		{
		}

		public SkillFlow(SkillFlow _template)
		{
			Construct(_template);
		}

		public void Construct(SkillFlow _template)
		{
			template = _template;
			nodes.Clear();
			for (int i = 0; i < _template.nodes.Count; ++i)
			{
				SkillNode src = _template.nodes[i];
				SkillNode node = NodeCloneHelper.NodeClone((dynamic)src, this);
				m_cacheNodes[src] = node;
				nodes.Add(node);
			}
			BattleDriver.Instance.skillFlowMgr.AddFlow(this);
		}

		public SkillNode GetCacheNode(SkillNode src)
		{
			SkillNode node;
			m_cacheNodes.TryGetValue(src, out node);
			return node;
		}
	}
}
