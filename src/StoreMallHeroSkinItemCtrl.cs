using Moba;
using UnityEngine;

/// <summary>
/// One row of the ticket store: the hero's name, its first price and whether it is owned.
/// </summary>
public class StoreMallHeroSkinItemCtrl : MonoBehaviour
{
	public UILabel nameLb;
	public UILabel priceLb;
	public GameObject hasObj;
	public ShopItemData ItemData;

	public void UpdateItemUIByItemData(ShopItemData data)
	{
		ItemData = data;
		int heroID = (int)MallCache.GetHeroIDByShopItemData(data);
		data.isHas = HeroSkinMgr.HasHeroById(heroID);
		if (nameLb != null)
		{
			nameLb.text = HeroCache.GetHeroName(heroID);
		}
		if (priceLb != null && data.GoodsPrice.GoodsSinglePriceList.Count > 0)
		{
			priceLb.text = data.GoodsPrice.GoodsSinglePriceList[0].Price.ToString();
		}
		if (hasObj != null)
		{
			hasObj.SetActive(data.isHas);
		}
	}
}
