/*
 * Battle parameters under dwID: a money limit and a player experience limit.
 */
namespace MobaResDBMeta
{
	public class BattleGameParamDesc
	{
		public int dwID;
		public int iMoneyLimit;
		public int iPlayerExpLimit;
	}
}
