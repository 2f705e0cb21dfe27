/*
 * Kinds of red-dot notice and their on/off state; mail and system take 1 and 2, while activity
 * kinds run from 11.
 */
namespace MOBAProtocol
{
	public enum RedDotType
	{
		RedDotType_Mail = 1,
		RedDotType_Sys = 2,
		RedDotType_ActRecharge = 11,
		RedDotType_ActConsume = 12,
		RedDotType_ActBattle = 13,
		RedDotType_ActAssignHero = 14,
		RedDotType_ActBuyReturn = 15,
		RedDotType_ActDuanWei = 16,
		RedDotType_ActGoodsExchange = 17,
		RedDotType_ActInviteFriend = 18,
		RedDotType_ActSingleRecharge = 19,
	}

	public enum RedDotState
	{
		NONE = 0,
		NORMAL = 1,
	}
}
