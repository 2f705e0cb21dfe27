namespace Moba
{
	public enum BattleActorType
	{
		BattleActorTypeHero = 0,
		BattleActorTypeDogface = 1,
		BattleActorTypeMonster = 2,
		BattleActorTypeTower_1 = 3,
		BattleActorTypeTower_2 = 4,
		BattleActorTypeTower_3 = 5,
		BattleActorTypeBaseTower = 6,
		BattleActorTypeCrystal = 7,
		BattleActorTypeBoss = 8,
		BattleActorTypeRBTDevil = 9,
		BattleActorTypeRBTBlueBuff = 10,
		BattleActorTypeRBTClump = 11,
		BattleActorTypeRBTBoss = 12,
	}
}
