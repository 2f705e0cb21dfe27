/*
 * Kinds of battle object; only values 0 and 2 exist.
 */
namespace Moba
{
	public enum BattleObjType
	{
		BattleObjType_Hero = 0,
		BattleObjType_Monster_Cloner = 2,
	}
}
