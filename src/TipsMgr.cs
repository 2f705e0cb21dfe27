/// <summary>
/// Short tips shown over the screen: the system tip on show is kept until the next one.
/// </summary>
public class TipsMgr
{
	public static string CurrentSysTips;
	public static string CurrentBattleTips;
	public static string CurrentTransParentTips;

	public static void ShowSysTips(string text, object param = null, string icon = "", float time = 2f)
	{
		CurrentSysTips = text;
		LOGHelper.Log("[TipsMgr] ", text);
	}

	public static void ShowBattleTips(string text)
	{
		CurrentBattleTips = text;
		LOGHelper.Log("[TipsMgr] battle: ", text);
	}

	public static void ShowTransParentTips(string text, UnityEngine.Color color, UnityEngine.Vector3 offset, float time, string icon)
	{
		CurrentTransParentTips = text;
		LOGHelper.Log("[TipsMgr] ", text);
	}
}
