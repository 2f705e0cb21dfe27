using System.Collections.Generic;

namespace Moba
{
	/// <summary>
	/// The player's battle settings: the heroes to prefer when targeting in PVP.
	/// </summary>
	public static class SystemSetingsData
	{
		public static bool PVPFightHeroListFlag = false;
		public static List<int> PVPFightHeroList = new List<int>();
	}
}
