/*
 * Enums for battle settings; InitUIMode is the HUD layout that SystemSetingsData.UIMode takes by
 * default.
 */
namespace Moba
{
	public class SystemSetingsConstant
	{
		public enum ConjurePatternsType
		{
			Normal = 0,
		}

		public enum ChangeTargetType
		{
			Normal = 0,
		}

		public enum GamePlayUILayout
		{
			RightModuleLayout = 0,
			LeftModuleLayout = 1,
		}

		public static GamePlayUILayout InitUIMode = GamePlayUILayout.RightModuleLayout;
	}
}
