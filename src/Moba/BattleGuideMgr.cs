namespace Moba
{
	/// <summary>
	/// The battle tutorial, made at the start; CurGuideType says which guide (if any) it plays, and
	/// curPlayerType what kind of player the new player said they are.
	/// </summary>
	public class BattleGuideMgr
	{
		public enum GuideType
		{
			None = 0,
			NewPlayer = 1,
			Pvp5v5BattleGuide = 2,
			OperationGuide = 3,
			FieldOperations5V5Guide = 4,
		}

		public static BattleGuideMgr Inst;
		public GuideType CurGuideType = GuideType.None;

		public NewPlayerType curPlayerType = NewPlayerType.NewPlayer;

		public bool IsGuide()
		{
			return CurGuideType != GuideType.None;
		}

		public bool IsOperationGuide()
		{
			return CurGuideType == GuideType.OperationGuide;
		}

		public bool IsFieldOperations5V5Guide(bool running)
		{
			return CurGuideType == GuideType.FieldOperations5V5Guide;
		}

		public void PlayGuideById(GuideType type)
		{
			CurGuideType = type;
		}

		// Whether the 5v5 battle guide is the one played.
		public bool IsPvp5v5BattleGuide(bool running)
		{
			return CurGuideType == GuideType.Pvp5v5BattleGuide;
		}
	}
}
