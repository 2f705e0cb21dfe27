using UnityEngine;

public class UIKeepScale : MonoBehaviour {

    Transform UI;
    public static float RootScale;
	// Use this for initialization
	void Start () {
        UI = gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () {
		keepUI();
	}

	void keepUI()
	{
		if(UI)
		{
			// The scale is never below 1.5.
			var scale = Mathf.Max(1.5f, RootScale);
			// Only the x component is compared, and the scale is written only when it differs.
			if(!scale.Equals(UI.localScale.x))
			{
				UI.localScale = new Vector3(scale,scale,scale);
			}
		}
	}
}
