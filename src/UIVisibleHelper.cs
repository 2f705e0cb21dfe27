using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows or hides an object's widgets without deactivating the object, so its scripts keep running.
/// </summary>
public class UIVisibleHelper
{
    private List<GameObject> m_hidden = new List<GameObject>();

    public void SetVisible(GameObject go, bool visible)
    {
        if (go == null)
            return;

        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>(true);
        for (int i = 0; i < widgets.Length; i++)
        {
            widgets[i].enabled = visible;
        }

        if (visible)
            m_hidden.Remove(go);
        else if (!m_hidden.Contains(go))
            m_hidden.Add(go);
    }
}
