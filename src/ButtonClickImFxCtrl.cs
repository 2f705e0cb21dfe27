/*
 * On press, adds a press-effect prefab as a child of the button, centred on it, and destroys that
 * effect when the component is disabled.
 */
using UnityEngine;

public class ButtonClickImFxCtrl : MonoBehaviour {
	bool PlayFxOnClick = false;		// 检查是否在click之后
    public bool PlayFxOnPress = true;

	// Use this for initialization
	void Awake () {
	}

	void Start()
	{
	}
	
	void OnPress(bool isPress) {
        if (isPress && PlayFxOnPress)
        {
			// Instantiated copies carry a "(Clone)" suffix, so this finds an effect left by an
			// earlier press and keeps at most one alive.
			Transform fx = transform.Find("FX_imbutton_press(Clone)");
            if (fx == null)
            {
                GameObject PressFx = ResProxy.Res.LoadImediately<GameObject>("moba/Prefabs/UI/FXEffects/FX_imbutton_press");
                
                GameObject go = NGUITools.AddChild(gameObject, PressFx);
                go.transform.parent = this.transform;
                go.transform.localPosition = Vector3.zero;
				go.SetActive(true);
			}
        }
    }
    void OnClick()
    {
    }
    void OnShowBtnFX(GameObject go)
    {
    }
    void OnDisable()
    {
        // Destroying it here lets the next press after re-enabling spawn a new effect.
        Transform fx = transform.Find("FX_imbutton_press(Clone)");
        if (fx != null)
        {
            Object.Destroy(fx.gameObject);
        }
    }
}
