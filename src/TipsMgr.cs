/// <summary>
/// Short tips shown over the screen; the last one stays readable.
/// </summary>
public class TipsMgr
{
	public static string CurrentTips;

	public static void ShowSysTips(string text)
	{
		CurrentTips = text;
		LOGHelper.Log("[Tips] ", text);
	}
}
