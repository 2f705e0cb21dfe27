using MOBAProtocol;

/// <summary>
/// One open (or convert) of a random gift: what is opened, from which screen, and the reply once
/// it is back.
/// </summary>
public class RandomGiftOpParam
{
	public enum OpRandomGiftSys
	{
		ShopSystem = 0,
		BagSystem = 1,
	}

	public int opType;
	public uint itemId;
	public int itemNum;
	public OpRandomGiftSys system;
	public object param;
	public CSOpenRandomValueGiftRes result;
}
