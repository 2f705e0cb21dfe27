using System.Collections.Generic;
using UnityEngine;

namespace Moba.Skill
{
	/// <summary>
	/// One node of a skill flow. A flow made from a template holds clones whose template is the
	/// template's node.
	/// </summary>
	public class SkillNode
	{
		public int iId;
		public string strNodeName;
		public bool defaultStep;
		public SkillNode template;
		public SkillNode localDomain;
		public GameObject request;
		public bool hasFristFramTick;
		public bool hasFristGraphic;
		public SkillModule owner;
		public bool bIsEnd;
		public Dictionary<string, int> preloads = new Dictionary<string, int>();

		/// <summary>
		/// How many times the resource in the named field is preloaded; 0 when none is set.
		/// </summary>
		public int GetPreload(string fieldName)
		{
			int count;
			if (preloads.TryGetValue(fieldName, out count))
			{
				return count;
			}
			return 0;
		}
	}
}
