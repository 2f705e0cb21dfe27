namespace ZennoNo
{
	/// <summary>
	/// One skill of a unit: its id, level and capability slot (10, 20, ...).
	/// </summary>
	public class HeroSpellInfo
	{
		public int ID;
		public ushort Level;
		public int capIndex;
		public bool bXP;

		public bool IsXP()
		{
			return bXP;
		}
	}
}
