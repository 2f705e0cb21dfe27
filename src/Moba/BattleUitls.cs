namespace Moba
{
	/// <summary>
	/// Shortcuts to the battle that is running.
	/// </summary>
	public static class BattleUitls
	{
		public static Battle CurrentBattle
		{
			get { return BattleDriver.Instance != null ? BattleDriver.Instance.CurrentBattle : null; }
		}

		public static BattleActor GetOwnerControlledActor()
		{
			return CurrentBattle != null ? CurrentBattle.ownerControlledActor : null;
		}
	}
}
