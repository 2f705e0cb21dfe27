using MobaResDBMeta;

namespace Moba
{
	/// <summary>
	/// The kind of game being played.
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

		public static GameType GetGameType(MainlandPlayType playType)
		{
			if (playType == MainlandPlayType.ASYNCARENA_1V1)
			{
				return GameType.AsyncArena;
			}
			return GameType.PVP;
		}
	}
}
