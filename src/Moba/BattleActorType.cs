namespace Moba
{
	/// <summary>
	/// The kinds of battle actor, as the values BattleActor.ActorType holds.
	/// </summary>
	public static class BattleActorType
	{
		public const int BattleActorTypeHero = 0;
		public const int BattleActorTypeDogface = 2;
		public const int BattleActorTypeMonster = 5;
	}
}
