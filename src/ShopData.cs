using System.Collections.Generic;
using MobaResDBMeta;

/// <summary>
/// The goods the shop lists, and the heroes among them.
/// </summary>
public class ShopData
{
	public List<ShopItemData> ItemList = new List<ShopItemData>();
	public List<ShopItemData> heroSkinHeroItemList = new List<ShopItemData>();

	public ShopItemData GetItemDataByItemIDAndGoodsType(int itemID, GoodsType goodsType)
	{
		return ItemList.Find(item => item.ItemId == (uint)itemID && item.GoodsType == goodsType);
	}
}
