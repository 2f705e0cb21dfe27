using UnityEngine;

/// <summary>
/// Changes the materials of its renderer over time; keeps the darkening that the materials it sets
/// must carry.
/// </summary>
public class MaterialTransform : MonoBehaviour
{
    public float darkenDegree = 1f;

    public void SetDarkenDegree(float degree)
    {
        darkenDegree = degree;
    }
}
