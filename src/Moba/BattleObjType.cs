namespace Moba
{
	public enum BattleObjType
	{
		BattleObjType_Hero = 0,
		BattleObjType_Monster = 1,
		BattleObjType_Monster_Cloner = 2,
		BattleObjType_Summon = 3,
		BattleObjType_Building = 4,
	}
}
