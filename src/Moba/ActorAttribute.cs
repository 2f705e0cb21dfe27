namespace Moba
{
	/// <summary>
	/// A unit's attributes: a base part and an added part per AttrType. The value of an attribute
	/// is base plus added; setting the value keeps the base and changes the added part.
	/// </summary>
	public class ActorAttribute
	{
		private readonly int[] m_base = new int[(int)AttrType.kMax];
		private readonly int[] m_value = new int[(int)AttrType.kMax];
		public bool bIsDead;

		public void Init()
		{
			System.Array.Clear(m_base, 0, m_base.Length);
			System.Array.Clear(m_value, 0, m_value.Length);
			bIsDead = false;
		}

		public int GetAttrValue(AttrType type)
		{
			return m_base[(int)type] + m_value[(int)type];
		}

		public void SetAttrValue(AttrType type, int value)
		{
			m_value[(int)type] = value - m_base[(int)type];
		}

		public int GetAttrBase(AttrType type)
		{
			return m_base[(int)type];
		}

		public void SetAttrBase(AttrType type, int value)
		{
			m_base[(int)type] = value;
		}

		public int GetAttr(AttrType type)
		{
			return GetAttrValue(type);
		}
	}
}
