/*
 * Drop kinds and market money kinds; the four MainlandDrop_ names are aliases that share values
 * with MainlandDropType_ names.
 */
namespace MOBAProtocol
{
	public enum MainlandDropType
	{
		MainlandDropType_InValid = 0,
		MainlandDropType_Money = 1,
		MainlandDropType_Ware = 2,
		MainlandDropType_Hero = 3,
		MainlandDropType_Exp = 4,
		MainlandDropType_Energy = 7,
		MainlandDropType_Skin = 8,
		MainlandDropType_LogoAndFrame = 9,
		/// <summary>
		/// Because aliases share values, a switch cannot list both an alias and its original as
		/// separate cases.
		/// </summary>
		MainlandDrop_Money = MainlandDropType_Money,
		MainlandDrop_Goods = MainlandDropType_Ware,
		MainlandDrop_Energy = MainlandDropType_Energy,
		MainlandDrop_Skin = MainlandDropType_Skin,
	}

	public enum ENUM_MARKETMONEY_TYPE
	{
		ENUM_MARKETMONEY_JINBI = 1,
		ENUM_MARKETMONEY_DIAMOND = 2,
	}
}
