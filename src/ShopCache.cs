using MobaResDBMeta;

/// <summary>
/// The shop's money: each money type's icon and name, and the type of the last buy.
/// </summary>
public class ShopCache
{
	public static MoneyType curBuyMoneyType = MoneyType.MONEYTYPE_Invalid;

	public static string GetMoneyItemIcon(int moneyType)
	{
		return "money_" + moneyType;
	}

	public static string GetMoneyName(int moneyType)
	{
		return Localization.Get("Text_MoneyName_" + moneyType);
	}
}
