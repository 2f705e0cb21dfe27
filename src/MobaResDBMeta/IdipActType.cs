/*
 * Activity kinds that run from 0, IdipActType_None, up to 9, IdipActType_SingleRecharge, with one
 * value per kind.
 */
namespace MobaResDBMeta
{
	public enum IdipActType
	{
		IdipActType_None = 0,
		IdipActType_Recharge = 1,
		IdipActType_Consume = 2,
		IdipActType_Battle = 3,
		IdipActType_AssignHero = 4,
		IdipActType_BuyReturn = 5,
		IdipActType_DuanWei = 6,
		IdipActType_GoodsExchange = 7,
		IdipActType_InviteFriend = 8,
		IdipActType_SingleRecharge = 9,
	}
}
