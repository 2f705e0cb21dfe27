using System.Collections.Generic;

/// <summary>
/// Keeps the entered systems as a stack: entering one hides the one below, exiting it enters the
/// one below again.
/// </summary>
public class UIEntryMgr
{
	private static UIEntryMgr s_instance;
	private List<UIEntryLogic> m_entryStack = new List<UIEntryLogic>();

	public static UIEntryMgr Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new UIEntryMgr();
			}
			return s_instance;
		}
	}

	public UIEntryLogic CurrentEntryLogic
	{
		get { return m_entryStack.Count > 0 ? m_entryStack[m_entryStack.Count - 1] : null; }
	}

	private UIEntryLogic CreateEntryLogic(UIEntryFun entryFun)
	{
		switch (entryFun)
		{
			case UIEntryFun.MAILBOX_ENTRY:
				return new MailBoxEntryLogic(entryFun);
			case UIEntryFun.PVP_BATTLE_ENTRY:
			case UIEntryFun.QUALIFYING_ENTRY:
				return new UIEntryLogic(entryFun);
			case UIEntryFun.HERO_SKIN_ENTRY:
				return new HeroSkinEntryLogic(entryFun);
		}
		return null;
	}

	public void Entry(UIEntryFun entryFun, object param)
	{
		UIEntryLogic logic = CreateEntryLogic(entryFun);
		if (logic == null)
		{
			LOGHelper.LogError("[UIEntryMgr] no entry logic for ", entryFun);
			return;
		}
		if (CurrentEntryLogic != null)
		{
			CurrentEntryLogic.Hide();
		}
		m_entryStack.Add(logic);
		logic.Entry(param);
	}

	/// <summary>
	/// Exits the current system; with exitAll every system on the stack, otherwise the one below
	/// is entered again.
	/// </summary>
	public void Exit(bool exitAll = false)
	{
		while (m_entryStack.Count > 0)
		{
			UIEntryLogic logic = CurrentEntryLogic;
			m_entryStack.RemoveAt(m_entryStack.Count - 1);
			logic.Exit();
			if (!exitAll)
			{
				break;
			}
		}
		if (CurrentEntryLogic != null)
		{
			CurrentEntryLogic.Entry(null);
		}
	}

	public void Hide()
	{
		if (CurrentEntryLogic != null)
		{
			CurrentEntryLogic.Hide();
		}
	}
}
