/*
 * Shows one tab as selected or unselected. Select sets the UIButton to pressed or normal, swaps
 * which of the two text objects is active, recolours the label, and records the result in
 * selected. Each reference is optional and skipped when null.
 */
using UnityEngine;

public class TabButtonCtrl : MonoBehaviour
{
    public GameObject sTxt;
    public GameObject uTxt;
    UIButton btn;
    public int index = 0;
    public int faIndex = 0;
    
    public UILabel colorText;

    public Color selColor;

    public Color normalColor;

    public bool selected = false;

    public TabButtonCtrl[] childList = new TabButtonCtrl[4];
    void Awake()
    {
        btn = GetComponent<UIButton>();
    }

    public void Select(bool value)
    {
        // Fetched again here so that Select also works when called before Awake.
        if (btn == null)
        {
            btn = GetComponent<UIButton>();
        }
        if (value == true)
        {
            if (btn != null)
            {
                btn.SetState(UIButtonColor.State.Pressed, true);
            }

            if (sTxt != null)
            {
                sTxt.SetActive(true);
            }

            if (uTxt != null)
            {

                uTxt.SetActive(false);
            }

			if (colorText != null)
			{
				colorText.color = selColor;
			}
        }
        else
        {
            if (btn != null)
            {
                btn.SetState(UIButtonColor.State.Normal, true);
            }
            
            if (sTxt != null)
            {
                sTxt.SetActive(false);
            }

            if (uTxt != null)
            {
                uTxt.SetActive(true);
            }

			if (colorText != null)
			{
				colorText.color = normalColor;
			}

        }
        selected = value;
    }
}
