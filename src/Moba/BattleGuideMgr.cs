namespace Moba
{
	/// <summary>
	/// The battle tutorial; Inst is set while a guided battle runs.
	/// </summary>
	public class BattleGuideMgr
	{
		public enum GuideType
		{
			NewPlayer = 0,
			OperationGuide = 1,
			Pvp5v5BattleGuide = 2,
		}

		public static BattleGuideMgr Inst;

		public NewPlayerType curPlayerType = NewPlayerType.NewPlayer;
		public GuideType playingGuide;
		public bool isPlaying;

		public bool IsGuide()
		{
			return true;
		}

		public void PlayGuideById(GuideType type)
		{
			playingGuide = type;
			isPlaying = true;
		}

		// Whether the 5v5 battle guide is the one being played.
		public bool IsPvp5v5BattleGuide(bool checkPlaying)
		{
			return playingGuide == GuideType.Pvp5v5BattleGuide && (isPlaying || !checkPlaying);
		}
	}
}
