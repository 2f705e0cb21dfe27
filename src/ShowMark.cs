/*
 * Lets scene data show or hide objects when named Messenger events fire. Each CtrlElement pairs an
 * event name with a target and an Enable or Disable behavior. ObstacleCtrl registers all its
 * elements in Awake and unregisters them in OnDestroy.
 */
using UnityEngine;
using System;

[Serializable]
public class CtrlElement
{
    public string eventName;
    public CtrlBehavior behavior;
    public GameObject target;

    public void RegisterEvent()
    {
        // An element with an empty event name is never registered.
        if (eventName != string.Empty)
        {
            Messenger.AddListener(eventName, this.OnEvent);
        }
    }

    public void UnRegisterEvent()
    {
        if (eventName != string.Empty)
        {
            Messenger.RemoveListener(eventName, this.OnEvent);
        }
    }

    /// <summary>
    /// A missing target is ignored, and any behavior other than Enable or Disable leaves the target
    /// as it is.
    /// </summary>
    private void OnEvent()
    {
        if (target == null)
            return;
        if (behavior == CtrlBehavior.Enable)
        {
            target.SetActive(true);
        }
        else if (behavior == CtrlBehavior.Disable)
            target.SetActive(false);
    }
}

public class ObstacleCtrl : MonoBehaviour 
{
    public CtrlElement[] m_Elements;
    
    // Use this for initialization
    void Awake()
    {
        for (int i = 0; i < m_Elements.Length; ++i)
        {
            m_Elements[i].RegisterEvent();
        }
    }

    void OnDestroy()
    {
        // Removes the same handlers that Awake added, so a destroyed object no longer receives
        // these events.
        for (int i = 0; i < m_Elements.Length; ++i)
        {
            m_Elements[i].UnRegisterEvent();
        }
    }
}
