/*
 * Shows an error message and stack trace in a label. Show stores both in static fields and opens
 * the ExceptionShow interface, whose Start joins them with a newline. The close button disables
 * the interface again.
 */
using UnityEngine;

public class ExceptionShowUI : MonoBehaviour {


    public UILabel mTextLab;

    private static string s_strLog;
    private static string s_strStack;

	// Use this for initialization
	void Start () {
        string strMsg = s_strLog + "\n" + s_strStack;
        mTextLab.text = strMsg;
	}

    public void OnClickClose()
    {
        LOGHelper.Log("Close it");
        JALBEREN.CoreEntry.uiMgr.DisableInterface("ExceptionShow", false);
    }

    public static void Show(string strLog, string strStack)
    {
        s_strLog = strLog;
        s_strStack = strStack;
        JALBEREN.CoreEntry.uiMgr.EnableInterface("ExceptionShow");
    }
}
