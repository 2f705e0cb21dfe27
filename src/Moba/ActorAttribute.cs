using System.Collections.Generic;

namespace Moba
{
	/// <summary>
	/// An actor's attribute values by type.
	/// </summary>
	public class ActorAttribute
	{
		private readonly Dictionary<AttrType, int> m_values = new Dictionary<AttrType, int>();

		public int GetAttrValue(AttrType type)
		{
			int value;
			m_values.TryGetValue(type, out value);
			return value;
		}

		public void SetAttrValue(AttrType type, int value)
		{
			m_values[type] = value;
		}
	}
}
