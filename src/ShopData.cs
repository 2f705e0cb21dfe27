using System.Collections.Generic;
using MobaResDBMeta;

/// <summary>
/// The goods the shop lists.
/// </summary>
public class ShopData
{
	public List<ShopItemData> ItemList = new List<ShopItemData>();

	public ShopItemData GetItemDataByItemIDAndGoodsType(int itemID, GoodsType goodsType)
	{
		return ItemList.Find(item => item.ItemID == itemID && item.GoodsType == goodsType);
	}
}
