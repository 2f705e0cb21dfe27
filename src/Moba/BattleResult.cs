namespace Moba
{
	/// <summary>
	/// How a battle ended: the winner, the way it was won and the score.
	/// </summary>
	public class BattleResult
	{
		public BattleResultType ResultType = BattleResultType.Unknown;
		public BattleWinType BattleWinType = BattleWinType.NONE;
		public int Score;
	}
}
