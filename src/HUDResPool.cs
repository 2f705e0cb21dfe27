using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps HUD effect objects that are done playing, inactive, for reuse.
/// </summary>
public class HUDResPool
{
    private List<GameObject> m_freeEfxList = new List<GameObject>();

    public void DestroyRes_Efx(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        obj.SetActive(false);
        if (!m_freeEfxList.Contains(obj))
        {
            m_freeEfxList.Add(obj);
        }
    }
}
