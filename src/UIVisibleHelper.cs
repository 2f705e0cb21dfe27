using UnityEngine;

/// <summary>
/// Shows or hides an object's widgets without deactivating the object, so its scripts keep running.
/// </summary>
public class UIVisibleHelper
{
    public void SetVisible(GameObject go, bool visible)
    {
        if (go == null)
            return;

        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>(true);
        for (int i = 0; i < widgets.Length; i++)
        {
            widgets[i].enabled = visible;
        }
    }
}
