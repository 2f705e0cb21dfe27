/*
 * Turns shop mall replies into client state: the goods reply rebuilds ShopData's item list and
 * notifies the UI, the buy reply sets the money value and adds each gained ware or hero to the bag
 * or hero cache, and EndBuyGoods passes the result code on.
 */
using System.Collections.Generic;
using JALBEREN;
using Moba;
using MobaResDBMeta;
using MOBAProtocol;

/// <summary>
/// The mall: what its shop lists; a buy's reply brings money and wares into the bag.
/// </summary>
public class MallCache
{
	public ShopData ShopData = new ShopData();

	public static uint GetHeroIDByShopItemData(ShopItemData data)
	{
		return HeroCache.GetRealHeroIDBy(data.ItemId);
	}

	public void OnMallGoodsRes(CSGetShopMallListRes res)
	{
		// Both lists are cleared first, so each reply replaces the whole list rather than adding
		// to it.
		ShopData.ItemList.Clear();
		ShopData.heroSkinHeroItemList.Clear();
		// Reads entries up to the smaller of the count and the array length.
		for (int i = 0; i < res.wGoodsNum && i < res.astGoodsList.Length; i++)
		{
			ShopMallGoodsCS goods = res.astGoodsList[i];
			ShopItemData item = new ShopItemData();
			item.BuyID = goods.wBuyID;
			item.ItemId = goods.dwItemID;
			item.GoodsType = (GoodsType)goods.bGoodsType;
			item.listID = goods.wListID;
			for (int j = 0; j < goods.bPriceNum && j < goods.astPriceList.Length; j++)
			{
				GoodsSinglePrice price = new GoodsSinglePrice();
				price.MoneyType = (MoneyType)goods.astPriceList[j].bMoneyType;
				price.Price = goods.astPriceList[j].dwPrice;
				item.GoodsPrice.GoodsSinglePriceList.Add(price);
			}
			// Hero goods go in both lists, so heroSkinHeroItemList holds only them.
			if (item.GoodsType == GoodsType.GoodsType_hero)
			{
				item.isHas = HeroSkinMgr.HasHeroById((int)GetHeroIDByShopItemData(item));
				ShopData.heroSkinHeroItemList.Add(item);
			}
			ShopData.ItemList.Add(item);
		}
		Messenger.Broadcast("UI_ShopMallListUpdate");
	}

	public void OnBuyResponse(CSShopMallBuyWareRes res)
	{
		BagCache.SetMoneyNum((MoneyType)res.bMoneyType, res.dwMoneyValue);
		for (int i = 0; i < res.bAcceNum && i < res.astAcceList.Length; i++)
		{
			AcceWareOneCS acce = res.astAcceList[i];
			if ((MainlandDropType)acce.bWareType == MainlandDropType.MainlandDropType_Ware)
			{
				// Adds to the held count: holding 3 and gaining 2 leaves 5, while the money above
				// is set outright.
				BagCache.SetBagWareNum(acce.dwWareID, BagCache.GetBagWareNum(acce.dwWareID) + acce.dwWareNum);
			}
			else if ((MainlandDropType)acce.bWareType == MainlandDropType.MainlandDropType_Hero)
			{
				int heroID = (int)HeroCache.GetRealHeroIDBy(acce.dwWareID);
				HeroCache.m_heroServerData[heroID] = new HeroDataCS { iHeroID = heroID };
				Messenger.Broadcast<int>("Event_CSHeroChangedRes", (int)acce.dwWareID);
			}
		}
	}

	public void EndBuyGoods(int retCode)
	{
		Messenger.Broadcast<int>("UI_BuyGoodsEnd", retCode);
	}
}
