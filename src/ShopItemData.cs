using System.Collections.Generic;
using MobaResDBMeta;

/// <summary>
/// One good on sale: what it is, where it is listed, its prices and whether the player has it.
/// </summary>
public class ShopItemData
{
	public uint BuyID;
	public uint ItemId;
	public GoodsType GoodsType;
	public int listID;
	public bool isHas;
	public GoodsPrice GoodsPrice = new GoodsPrice();
}

public class GoodsPrice
{
	public List<GoodsSinglePrice> GoodsSinglePriceList = new List<GoodsSinglePrice>();
}

public class GoodsSinglePrice
{
	public MoneyType MoneyType;
	public uint Price;
}
