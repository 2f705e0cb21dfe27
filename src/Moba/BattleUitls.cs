namespace Moba
{
	/// <summary>
	/// Shortcuts to the battle that is running.
	/// </summary>
	public static class BattleUitls
	{
		public static bool IsWarmBattleNeedToChangeAI;
		public static int WarmBattleNum;

		public static bool IsObMode()
		{
			return MobaGameType.gameType == GameType.OB;
		}

		public static bool IsArenaMode()
		{
			return MobaGameType.gameType == GameType.AsyncArena;
		}

		public static Battle CurrentBattle
		{
			get { return BattleDriver.Instance != null ? BattleDriver.Instance.CurrentBattle : null; }
		}

		public static BattleActor GetOwnerControlledActor()
		{
			return CurrentBattle != null ? CurrentBattle.ownerControlledActor : null;
		}

		/// <summary>
		/// Camp ids of the battle statistics: blue is 1, red is 2.
		/// </summary>
		public static int ConvertTeamIDToCampID(BattleTeamType teamType)
		{
			return teamType == BattleTeamType.TeamType_Red ? 2 : 1;
		}
	}
}
