/*
 * Money kinds 0 to 3; a PVP finish adds its money to MONEYTYPE_Jinbi.
 */
namespace MobaResDBMeta
{
	public enum MoneyType
	{
		MONEYTYPE_Invalid = 0,
		MONEYTYPE_Jinbi = 1,
		MONEYTYPE_Diamond = 2,
		MONEYTYPE_ExchangeTicket = 3,
	}
}
