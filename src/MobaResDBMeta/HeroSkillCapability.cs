using System.Collections.Generic;

namespace MobaResDBMeta
{
	/// <summary>
	/// The skill ids of a role by capability slot (10, 20, 30, ...), keyed by role id + 2000.
	/// </summary>
	public class HeroSkillCapability
	{
		public int iID;
		public List<SkillKeyVal> skillKeyValList = new List<SkillKeyVal>();
	}

	public class SkillKeyVal
	{
		public int Key;
		public int Value;

		public static implicit operator KeyValuePair<int, int>(SkillKeyVal kv)
		{
			return new KeyValuePair<int, int>(kv.Key, kv.Value);
		}
	}
}
