/// <summary>
/// Short tips shown over the screen: the system tip on show is kept until the next one.
/// </summary>
public class TipsMgr
{
	public static string CurrentSysTips;

	public static void ShowSysTips(string text, object param = null, string icon = "", float time = 2f)
	{
		CurrentSysTips = text;
		LOGHelper.Log("[TipsMgr] ", text);
	}
}
