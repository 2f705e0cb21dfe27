namespace Moba
{
	public enum BattleObjType
	{
		BattleObjType_Monster_Cloner = 2,
	}
}
