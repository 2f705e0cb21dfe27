using System.Collections.Generic;
using JALBEREN;

/// <summary>
/// The activity panels that pop up on entering the main menu, one after another.
/// </summary>
public class SignCache
{
	public static bool EnablePopActivity = true;
	public static List<string> popPanels = new List<string>();
	private static int s_nextPanel;

	public static void Reset()
	{
		s_nextPanel = 0;
	}

	public static void DiablePopActivePanel()
	{
		EnablePopActivity = false;
	}

	public static void PopNextPanel()
	{
		if (EnablePopActivity && s_nextPanel < popPanels.Count)
		{
			UIManager.Instance.EnableInterface(popPanels[s_nextPanel++]);
		}
	}
}
