namespace Moba
{
	/// <summary>
	/// The kinds of battle actor, as the values BattleActor.ActorType holds.
	/// </summary>
	public enum BattleActorType
	{
		BattleActorTypeHero = 0,
		BattleActorTypeRBTDevil = 1,
		BattleActorTypeDogface = 2,
		BattleActorTypeCrystal = 3,
		BattleActorTypeTower_1 = 4,
		BattleActorTypeMonster = 5,
		BattleActorTypeBaseTower = 6,
		BattleActorTypeTower_2 = 7,
		BattleActorTypeTower_3 = 8,
		BattleActorTypeBoss = 9,
		BattleActorTypeRBTBlueBuff = 10,
		BattleActorTypeRBTClump = 11,
		BattleActorTypeRBTBoss = 12,
	}
}
