namespace JALBEREN
{
	/// <summary>
	/// The data the screens bind to.
	/// </summary>
	public class UIDataRoot
	{
		public GamePlayData gamePlayData = new GamePlayData();
	}

	public class GamePlayData
	{
		public int HDWaveTimeOffset;
		public float BattleTimeSec;
	}
}
