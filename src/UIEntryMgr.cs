/// <summary>
/// Opens a part of the game by its entry.
/// </summary>
public class UIEntryMgr
{
	public static UIEntryMgr Instance = new UIEntryMgr();
	public UIEntryFun currentEntry = UIEntryFun.ENTRY_NONE;

	public void Entry(UIEntryFun entry, object param)
	{
		currentEntry = entry;
		LOGHelper.Log("[UIEntryMgr] Entry ", entry);
	}
}
