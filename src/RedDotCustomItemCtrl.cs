/*
 * Shows the red dot while any tracked type is on; from Awake to OnDestroy it rechecks all tracked
 * types whenever an update names one of them.
 */
using System.Collections.Generic;
using MOBAProtocol;
using UnityEngine;

/// <summary>
/// A red dot shown while any of its red-dot types is on.
/// </summary>
public class RedDotCustomItemCtrl : MonoBehaviour
{
	private List<RedDotType> m_types = new List<RedDotType>();

	void Awake()
	{
		Messenger.AddListener<RedDotType, bool>("UI_RedDotInfoUpdateKeyValue", OnRedDotChanged);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<RedDotType, bool>("UI_RedDotInfoUpdateKeyValue", OnRedDotChanged);
	}

	public void AddRedDotType(RedDotType type)
	{
		// Adding a type only records it: the dot is not refreshed until UpdateShow runs.
		if (!m_types.Contains(type))
		{
			m_types.Add(type);
		}
	}

	public void UpdateShow()
	{
		bool show = false;
		foreach (RedDotType type in m_types)
		{
			CSRedDotData data = RedDotDataCache.GetRedDotData((int)type);
			// A type counts only if the cache holds data for it with NORMAL status, so an empty
			// list hides the dot.
			show |= data != null && data.chStatus == (sbyte)RedDotState.NORMAL;
		}
		gameObject.SetActive(show);
	}

	private void OnRedDotChanged(RedDotType type, bool show)
	{
		if (m_types.Contains(type))
		{
			UpdateShow();
		}
	}
}
