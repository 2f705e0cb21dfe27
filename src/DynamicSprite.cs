using UnityEngine;

/// <summary>
/// A bar layer whose sprite, width and fill are set at run time on the UISprite of its object.
/// </summary>
public class DynamicSprite : MonoBehaviour
{
    private UISprite m_sprite;
    private float m_fWidth;
    private float m_fFill = 1f;

    private UISprite Sprite
    {
        get
        {
            if (m_sprite == null)
                m_sprite = GetComponent<UISprite>();
            return m_sprite;
        }
    }

    public float fWidth
    {
        get { return m_fWidth; }
        set
        {
            m_fWidth = value;
            if (Sprite != null)
                Sprite.width = Mathf.RoundToInt(value);
        }
    }

    public float fFill
    {
        get { return m_fFill; }
        set
        {
            m_fFill = Mathf.Clamp01(value);
            if (Sprite != null)
                Sprite.fillAmount = m_fFill;
        }
    }

    public void SetSprite(string spriteName)
    {
        if (Sprite != null)
            Sprite.spriteName = spriteName;
    }
}
