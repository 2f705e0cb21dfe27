using MobaResDBMeta;

/// <summary>
/// One good on sale.
/// </summary>
public class ShopItemData
{
	public int ItemID;
	public GoodsType GoodsType;
}
