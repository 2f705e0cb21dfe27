/*
 * Sets the UIRoot manual height from the screen's aspect ratio, so screens narrower than 16:9 get
 * a taller virtual height and keep the full design width. It then publishes the pixel scale to
 * UIKeepScale.RootScale. It runs each frame, and when RunOnlyOnce is set, it disables itself after
 * its first Update in play mode.
 */
using UnityEngine;

public class UIRootScaleFitter : MonoBehaviour
{
    private UIRoot rootNode;
    private float fMiddleRatio = 1.7777778f; // 1280.0f / 720.0f;
	public bool RunOnlyOnce = true;
    // Use this for initialization
    void Start()
    {
        this.GetRootNode();
    }

    // Update is called once per frame
    void Update()
    {
        this.SetManualHeight();

        if(RunOnlyOnce && Application.isPlaying)
        {
            this.enabled = false;
        }
    }

    private bool GetRootNode()
    {
        if (null == this.rootNode)
        {
            this.rootNode = this.GetComponent<UIRoot>();
        }

        return (null != this.rootNode);
    }

    public void SetManualHeight()
    {
        if(!this.GetRootNode())
        {
            return;
        }

        if ((float)Screen.width / (float)Screen.height < this.fMiddleRatio)
        {
            // For example, a 4:3 screen has ratio 1.333, giving 640 × 1.7778 / 1.333 ≈ 853.
            this.rootNode.manualHeight = (int)(640 * this.fMiddleRatio / ((float)Screen.width / (float)Screen.height));
        }
        else
        {
            // Screens at 16:9 or wider keep the base height of 640.
            this.rootNode.manualHeight = 640;
        }

        // Converts virtual units to screen pixels; for example, 640 / 1080 ≈ 0.593 on a
        // 1080-pixel-high screen.
        UIKeepScale.RootScale = (float)this.rootNode.manualHeight / (float)Screen.height;
    }
}
