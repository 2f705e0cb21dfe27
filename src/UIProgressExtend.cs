/*
 * Pairs a UISlider with plus and minus buttons and keeps one value in the range 0..1. Button
 * clicks step the value by m_OnceScale, and slider drags feed back in through setValue. Listeners
 * in this component's own onChange list run only when the clamped value actually changes, with
 * current pointing at this component during the call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 滑动条扩展
/// </summary>
public class UIProgressExtend : MonoBehaviour
{
    [Tooltip("滑动条")]
    public UISlider m_Slider;
    [Tooltip("加按钮")]
    public GameObject m_AddButton;
    [Tooltip("减按钮")]
    public GameObject m_subButton;
    [Tooltip("每次加减的比例")]
    public float m_OnceScale = 0.01f;

    public static UIProgressExtend current;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    private float m_value = 1f;

    public float value
    {
        get { return m_value; }

        set { setValue(value) ; }
    }

    // Use this for initialization
    void Start () 
    {
        EventDelegate.Add(m_Slider.onChange, OnSliderChange);

        // Starts from the slider's value so the first change event is measured against what the
        // slider already shows.
        m_value = m_Slider.value;

        if (m_AddButton != null)
        {
            UIEventListener.Get(m_AddButton).onClick = OnAddButtonClick;
        }
        if (m_subButton != null)
        {
            UIEventListener.Get(m_subButton).onClick = OnSubButtonClick;
        }

    }

    void setValue(float value , bool isSetSlider = true)
    {
        float newValue = Mathf.Clamp01(value);

        // Exact comparison after clamping; for example, pressing plus at 1 clamps back to 1, so no
        // event fires.
        if (m_value != newValue)
        {
            m_value = newValue;
            // The null check on current keeps a listener that changes a value from firing these
            // events again from inside the call, and events only fire while this component is
            // active.
            if (current == null && NGUITools.GetActive(this) && EventDelegate.IsValid (onChange))
            {
                current = this;
                EventDelegate.Execute(onChange);
                current = null;
            }
        }
        if (m_Slider != null)
        {
            // Writes the clamped value back, so the slider always matches m_value.
            m_Slider.value = m_value;
        }
    }

    void OnSliderChange()
    {
        setValue(m_Slider.value, false);
    }

    void OnAddButtonClick(GameObject go)
    {
        // Goes through the value property, so the step is clamped to 0..1 and fires onChange.
        value += m_OnceScale;
    }

    void OnSubButtonClick(GameObject go)
    {
        value -= m_OnceScale;
    }

    
}
