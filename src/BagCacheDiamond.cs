/// <summary>
/// What the player's bag holds (the class its own file, BagCache.cs, does not hold).
/// </summary>
public partial class BagCache
{
	public static uint m_diamondNum;

	public static uint GetBagDiamondNum()
	{
		return m_diamondNum;
	}
}
