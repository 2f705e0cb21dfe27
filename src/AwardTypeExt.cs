public enum AwardTypeExt
{
	MONEY = 1,
	ITEM = 2,
	HERO = 3,
}
