namespace Moba
{
	/// <summary>
	/// One battle: its three teams, its mode and its pause state.
	/// </summary>
	public class Battle
	{
		public BattleTeam BlueTeam;
		public BattleTeam RedTeam;
		public BattleTeam WhiteTeam;
		public bool isGuideMode;
		public bool isMobaMode;
		public bool isPVEGameFinished;
		public bool isPaused;
		public BattleActor ownerControlledActor;

		public bool IsGuideMode()
		{
			return isGuideMode;
		}

		public bool IsPVEGameFinished()
		{
			return isPVEGameFinished;
		}

		public bool IsMobaMode()
		{
			return isMobaMode;
		}

		public void OnBattlePause(bool pause, float reverseTime)
		{
			isPaused = pause;
		}
	}
}
