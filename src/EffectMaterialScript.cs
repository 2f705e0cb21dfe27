using UnityEngine;

/// <summary>
/// Holds the material of an effect's renderer, whose render queue UIFX keeps above its panel, and
/// the time of its material animation, which can be paused and reset.
/// </summary>
public class EffectMaterialScript : MonoBehaviour
{
    private Material m_material;
    private float m_time;
    private bool m_paused;

    public Material material
    {
        get
        {
            if (m_material == null)
            {
                Renderer r = GetComponent<Renderer>();
                if (r != null)
                    m_material = r.material;
            }
            return m_material;
        }
    }

    public int renderQueue
    {
        get { return material != null ? material.renderQueue : 0; }
        set
        {
            if (material != null)
                material.renderQueue = value;
        }
    }

    public float time
    {
        get { return m_time; }
    }

    void Update()
    {
        if (!m_paused)
            m_time += Time.deltaTime;
    }

    public void Pause(bool bPause)
    {
        m_paused = bPause;
    }

    public void ResetEffectMaterialScript()
    {
        m_time = 0f;
        m_paused = false;
    }
}
