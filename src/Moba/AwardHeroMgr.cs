using JALBEREN;

namespace Moba
{
	/// <summary>
	/// Shows the screen that hands the player a new hero.
	/// </summary>
	public class AwardHeroMgr
	{
		public static int shownHeroID;

		public static void ShowPanel(int heroID, bool isNew, string layer, bool blur, object callback, int skinID)
		{
			shownHeroID = heroID;
			UIManager.Instance.EnableInterface("AwardHeroPanel", heroID);
		}
	}
}
