using UnityEngine;

/// <summary>
/// A screen's guide overlay: begun by SysGuiderMgr for an entry, it watches the clicks on the
/// screen and ends the guide when the clicked object is the one it points at (or any, when it
/// points at none).
/// </summary>
public class SysGuider : MonoBehaviour
{
	public SYS_GUIDER_TRIGGERTYPE CurTriggerType = SYS_GUIDER_TRIGGERTYPE.TRIGGERTYPE_NORMAL;
	public GameObject target;
	public UIEntryFun entryFun = UIEntryFun.ENTRY_NONE;
	public SYS_GUIDER_TYPE guiderType = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
	public bool isRunning;

	public void OnBegin(UIEntryFun entry, SYS_GUIDER_TYPE type)
	{
		entryFun = entry;
		guiderType = type;
		isRunning = true;
	}

	// Whether the click may go on to the object clicked.
	public bool OnTrigger(GameObject ui, string messageName)
	{
		if (!isRunning)
		{
			return true;
		}
		if (target != null && ui != target)
		{
			return CurTriggerType != SYS_GUIDER_TRIGGERTYPE.TRIGGERTYPE_FORCE;
		}
		SysGuiderMgr.FinishSysGuider(this, entryFun, guiderType);
		OnEnd();
		return true;
	}

	public void OnEnd()
	{
		isRunning = false;
	}
}
