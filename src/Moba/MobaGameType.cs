namespace Moba
{
	/// <summary>
	/// The kind of game being played.
	/// </summary>
	public static class MobaGameType
	{
		public static GameType gameType = GameType.SINGLE;
	}
}
