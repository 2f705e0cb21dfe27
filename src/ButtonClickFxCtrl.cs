/*
 * Declares a press flag and a private click flag next to Unity message handlers whose bodies are
 * all empty.
 */
using UnityEngine;

public class ButtonClickFxCtrl : MonoBehaviour {

    bool PlayFxOnClick = false;		// 检查是否在click之后
    public bool PlayFxOnPress = true;

	// Use this for initialization
	void Awake () {
	}

	void Start()
	{
	}
	
	void OnPress(bool isPress) {
    }
    void OnClick()
    {
    }
    void OnShowBtnFX(GameObject go)
    {
    }
    void OnDisable()
    {
    }
}
