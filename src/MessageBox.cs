using UnityEngine;

public enum MESSAGEBOXTYPE
{
	Both = 0,
	OnlyConfirm = 1,
}

public enum MessageBoxType
{
	MBT_OK = 0,
}

/// <summary>
/// The game's dialog: keeps the question on show and calls back the button that is pressed.
/// </summary>
public class MessageBox
{
	public delegate void MessageBoxCallback(int id);

	public static string CurrentText;
	public static string CurrentTitle;
	private static MessageBoxCallback m_confirm;
	private static MessageBoxCallback m_cancel;

	public static bool IsShowing
	{
		get { return CurrentText != null; }
	}

	public static void Show(string content, MessageBoxType type, MessageBoxCallback confirm, MessageBoxCallback cancel, MESSAGEBOXTYPE btnType = MESSAGEBOXTYPE.Both, string confirmText = "", string cancelText = "", object param = null, string title = "", bool isTop = false)
	{
		CurrentText = content;
		CurrentTitle = title;
		m_confirm = confirm;
		m_cancel = cancel;
		LOGHelper.Log("[MessageBox] ", title, ": ", content);
	}

	// A dialog with the confirm button only.
	public static void ShowSingle(string content, MessageBoxCallback confirm = null, bool isTop = false)
	{
		Show(content, MessageBoxType.MBT_OK, confirm, null, MESSAGEBOXTYPE.OnlyConfirm, "", "", null, "", isTop);
	}

	// Presses a button of the dialog on show: confirm or cancel.
	public static void Press(bool confirm)
	{
		MessageBoxCallback cb = confirm ? m_confirm : m_cancel;
		CurrentText = null;
		CurrentTitle = null;
		m_confirm = null;
		m_cancel = null;
		if (cb != null)
		{
			cb(0);
		}
	}
}
