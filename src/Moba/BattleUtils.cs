namespace Moba
{
	/// <summary>
	/// Battle steps shared by the battle modes.
	/// </summary>
	public static class BattleUtils
	{
		public static bool resultShowed;

		/// <summary>
		/// The result screen of the battle has been shown.
		/// </summary>
		public static void ResultShowed()
		{
			resultShowed = true;
		}

		public static void BattleEnd()
		{
			if (BattleUitls.CurrentBattle != null)
			{
				BattleUitls.CurrentBattle.isEnded = true;
			}
		}
	}
}
