using JALBEREN;

namespace Moba
{
	/// <summary>
	/// Shows the screen that hands the player a new hero.
	/// </summary>
	public class AwardHeroMgr
	{
		public static void ShowPanel(int heroID, bool isNew, string layer, bool blur, object callback, int skinID)
		{
			UIManager.Instance.EnableInterface(MobaSystemUI.UI_SignHeroPanel, heroID);
		}
	}
}
