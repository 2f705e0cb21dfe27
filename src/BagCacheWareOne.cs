using MOBAProtocol;

/// <summary>
/// What the player's bag holds: one ware as the server lists it.
/// </summary>
public partial class BagCache
{
	// Null when the bag holds none of this ware.
	public static BagWareOneCS GetBagWareOneCS(uint wareID)
	{
		uint num;
		if (!m_wareNum.TryGetValue(wareID, out num) || num == 0)
		{
			return null;
		}
		BagWareOneCS one = new BagWareOneCS();
		one.dwWareID = wareID;
		one.dwNum = num;
		return one;
	}
}
