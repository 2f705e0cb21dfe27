using UnityEngine;

/// <summary>
/// Draws the grid marks over a bar: gridNum marks, each gridPercent of the bar's length apart, handed
/// to the mask material of its UITexture.
/// </summary>
public class DynamicGridMask : MonoBehaviour
{
    public int gridNum;
    public float gridPercent;

    public void SetGridParam(int num, float percent)
    {
        gridNum = num;
        gridPercent = percent;

        UITexture tex = GetComponent<UITexture>();
        if (tex != null && tex.material != null)
        {
            tex.material.SetFloat("_GridNum", num);
            tex.material.SetFloat("_GridPercent", percent / 100f);
        }
    }
}
