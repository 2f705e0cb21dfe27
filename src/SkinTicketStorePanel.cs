using System.Collections.Generic;
using JALBEREN;
using MobaResDBMeta;
using UnityEngine;

/// <summary>
/// The ticket store's skin page: the skins on sale for exchange tickets.
/// </summary>
public class SkinTicketStorePanel : MonoBehaviour
{
	public List<ShopItemData> m_datas = new List<ShopItemData>();

	public void OnShow()
	{
		m_datas.Clear();
		foreach (ShopItemData item in CoreEntry.gameContext.MallInfo.ShopData.ItemList)
		{
			if (item.GoodsType == GoodsType.GoodsType_skin && item.GoodsPrice.GoodsSinglePriceList.Exists(p => p.MoneyType == MoneyType.MONEYTYPE_ExchangeTicket))
			{
				m_datas.Add(item);
			}
		}
	}
}
