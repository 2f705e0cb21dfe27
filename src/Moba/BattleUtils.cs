namespace Moba
{
	/// <summary>
	/// Battle steps shared by the battle modes.
	/// </summary>
	public static class BattleUtils
	{
		public static void BattleEnd()
		{
			if (BattleUitls.CurrentBattle != null)
			{
				BattleUitls.CurrentBattle.isEnded = true;
			}
		}
	}
}
