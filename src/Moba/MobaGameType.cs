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
