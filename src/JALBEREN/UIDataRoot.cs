namespace JALBEREN
{
	/// <summary>
	/// The data the screens bind to.
	/// </summary>
	public class UIDataRoot
	{
		public GamePlayData gamePlayData = new GamePlayData();
		public AwardBoxInfo AwardBoxInfo = new AwardBoxInfo();
	}

	public class GamePlayData
	{
		public int HDWaveTimeOffset;
		public float BattleTimeSec;
	}
}
