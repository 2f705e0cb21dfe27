using System.Collections.Generic;

/// <summary>
/// The wares and money the player's bag holds.
/// </summary>
public partial class BagCache
{
	public static Dictionary<uint, uint> m_wareNum = new Dictionary<uint, uint>();
	public static uint m_jinbiNum;

	public static uint GetBagWareNum(uint wareID)
	{
		uint num;
		return m_wareNum.TryGetValue(wareID, out num) ? num : 0;
	}

	public static uint GetBagJinbiNum()
	{
		return m_jinbiNum;
	}
}
