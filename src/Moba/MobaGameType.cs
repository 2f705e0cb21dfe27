using MobaResDBMeta;

namespace Moba
{
	/// <summary>
	/// The kind of game being played and the mode of the match.
	/// </summary>
	public static class MobaGameType
	{
		public static GameType gameType = GameType.SINGLE;
		public static MainlandPlayType mainLandType = MainlandPlayType.MainlandPlayType_None;

		// Ranked matches (match types 1 and 4) are named by their match type, others by play type.
		public static string GetPvpTypeName(int playType, int matchType, int mapID)
		{
			if (matchType == 1 || matchType == 4)
			{
				return Localization.Get("Text_PvpMatchTypeName_" + matchType);
			}
			return Localization.Get("Text_PvpPlayTypeName_" + playType);
		}

		/// <summary>
		/// Matches against bots (practice and 5 vs AI) are PVC, spectated matches OB, the async
		/// arena its own kind, the rest PVP.
		/// </summary>
		public static GameType GetGameType(MainlandPlayType playType)
		{
			switch (playType)
			{
				case MainlandPlayType.Type_PKMode_1V1_Practice:
				case MainlandPlayType.Type_PKMode_3V3_Practice:
				case MainlandPlayType.MainlandPlayType_5vsAI:
					return GameType.GameType_PVC;
				case MainlandPlayType.MainlandPlayType_1VIOB:
				case MainlandPlayType.MainlandPlayType_5VIOB:
				case MainlandPlayType.MainlandPlayType_5VIOBDouble:
					return GameType.OB;
				case MainlandPlayType.ASYNCARENA_1V1:
					return GameType.AsyncArena;
				case MainlandPlayType.MainlandPlayType_None:
					return GameType.SINGLE;
			}
			return GameType.PVP;
		}
	}
}
