/// <summary>
/// Floating system tips: the text is written to the log, then onFinish is called.
/// </summary>
public class TipsMgr
{
	public static void ShowSysTips(string content, Callback onFinish = null, string iconName = "", float duration = 2f)
	{
		LOGHelper.Log("[TipsMgr] ", content);
		if (onFinish != null)
		{
			onFinish();
		}
	}
}
