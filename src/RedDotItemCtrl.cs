/*
 * Shows or hides the GameObject it sits on to match the red dot status of m_RedType, first from
 * the cache in Awake and afterwards from two Messenger broadcasts.
 */
using System.Collections.Generic;
using MOBAProtocol;
using UnityEngine;

using JALBEREN;

public class RedDotItemCtrl : MonoBehaviour
{
	public RedDotType m_RedType;

	void Awake()
	{
	    // Listeners are added in Awake and removed only in OnDestroy, so the object still receives
	    // updates while inactive and can turn itself back on.
	    AddListener();
		CSRedDotData data = RedDotDataCache.GetRedDotData((int) m_RedType);

        if (data == null)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(data.chStatus == (sbyte)RedDotState.NORMAL);
        }
	}

	void OnDestroy()
	{
        RemoveListenr();
	}

	void Start()
	{

	}

	void AddListener()
	{
        Messenger.AddListener<Dictionary<int, CSRedDotData>>("UI_RedDotInfoUpdate", UpdateRedDot);
        Messenger.AddListener<RedDotType, bool>("UI_RedDotInfoUpdateKeyValue", UpdateRedDotByType);
	}

    void RemoveListenr()
    {
        Messenger.RemoveListener<Dictionary<int, CSRedDotData>>("UI_RedDotInfoUpdate", UpdateRedDot);
        Messenger.RemoveListener<RedDotType, bool>("UI_RedDotInfoUpdateKeyValue", UpdateRedDotByType);
    }

	void UpdateRedDot(Dictionary<int, CSRedDotData> redDotDict)
	{
		
		// A broadcast carries only the types of one response, so an absent type leaves the current
		// state.
		if (!redDotDict.ContainsKey((int)m_RedType))
		{
			return;
		}
		CSRedDotData data = redDotDict[(int)m_RedType];
		gameObject.SetActive(data.chStatus == (sbyte)RedDotState.NORMAL);
		
	}

    void UpdateRedDotByType(RedDotType redTypeTem, bool flag)
    {
        if (m_RedType != redTypeTem)
        {
            return;
        }
        gameObject.SetActive(flag);
        
    }

}
