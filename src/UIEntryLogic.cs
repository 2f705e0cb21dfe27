/// <summary>
/// Base of a system's entry logic: Entry opens its screens, Hide hides them while another system
/// is on top, Exit closes them.
/// </summary>
public class UIEntryLogic
{
	protected UIEntryFun m_entryFun;

	public UIEntryLogic(UIEntryFun entryFun)
	{
		m_entryFun = entryFun;
	}

	public UIEntryFun EntryFun
	{
		get { return m_entryFun; }
	}

	public virtual void Entry(object param = null)
	{
		LOGHelper.Log("[UIEntryLogic] Entry ", m_entryFun);
	}

	public virtual void Exit()
	{
		LOGHelper.Log("[UIEntryLogic] Exit ", m_entryFun);
	}

	public virtual void Hide()
	{
		LOGHelper.Log("[UIEntryLogic] Hide ", m_entryFun);
	}
}
