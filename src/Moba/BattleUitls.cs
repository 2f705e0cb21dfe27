using JALBEREN;
using MobaResDBMeta;

namespace Moba
{
	/// <summary>
	/// Shortcuts to the battle that is running, the unit this client controls and the match mode.
	/// </summary>
	public static class BattleUitls
	{
		public static bool IsWarmBattleNeedToChangeAI;
		public static int WarmBattleNum;

		public static Battle CurrentBattle
		{
			get { return BattleDriver.Instance != null ? BattleDriver.Instance.CurrentBattle : null; }
		}

		public static BattleActor GetOwnerControlledActor()
		{
			Battle battle = CurrentBattle;
			return battle != null ? battle.ownerControlledActor : null;
		}

		public static BattlePlayer GetControlPlayer()
		{
			Battle battle = CurrentBattle;
			return battle != null ? battle.controlPlayer : null;
		}

		public static bool isPlayer(BattleActor actor)
		{
			return actor != null && actor == GetOwnerControlledActor();
		}

		public static bool IsArenaMode()
		{
			return MobaGameType.gameType == GameType.AsyncArena;
		}

		public static bool IsObMode()
		{
			return MobaGameType.gameType == GameType.OB;
		}

		/// <summary>
		/// A battle run by the battle server, not one played on this client alone.
		/// </summary>
		public static bool IsOnlineBattle()
		{
			return MobaGameType.gameType == GameType.PVP || MobaGameType.gameType == GameType.OB;
		}

		public static bool Is1V1Mode()
		{
			return MobaGameType.mainLandType == MainlandPlayType.Type_PKMode_1V1_Practice || MobaGameType.mainLandType == MainlandPlayType.Type_PKMode_1V1_Formal;
		}

		public static bool Is3V3Mode()
		{
			return MobaGameType.mainLandType == MainlandPlayType.Type_PKMode_3V3_Practice || MobaGameType.mainLandType == MainlandPlayType.Type_PKMode_3V3_Casual || MobaGameType.mainLandType == MainlandPlayType.Type_PKMode_3V3_Formal;
		}

		public static bool Is5V5PVCMode()
		{
			return MobaGameType.gameType == GameType.GameType_PVC && MobaGameType.mainLandType == MainlandPlayType.MainlandPlayType_5vsAI;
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
