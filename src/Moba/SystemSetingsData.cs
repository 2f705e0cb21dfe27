using System.Collections.Generic;

namespace Moba
{
	/// <summary>
	/// The player's battle settings: the heroes to prefer when targeting in PVP, the HUD layout
	/// and whether enemy portraits show.
	/// </summary>
	public class SystemSetingsData
	{
		public static bool PVPFightHeroListFlag = false;
		public static List<int> PVPFightHeroList = new List<int>();

		public SystemSetingsConstant.GamePlayUILayout UIMode = SystemSetingsConstant.InitUIMode;
		public bool IsEnemyIconToggle = true;
	}
}
