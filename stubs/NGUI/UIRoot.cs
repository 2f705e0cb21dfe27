// Stand-in for the widget library's UIRoot: works out the interface's height in virtual pixels from the
// screen and its scaling style, and scales its transform so that height fills the screen.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public enum Scaling { Flexible = 0, Constrained = 1, ConstrainedOnMobiles = 2 }

    public static List<UIRoot> list = new List<UIRoot>();

    public Scaling scalingStyle = Scaling.Flexible;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;
    public bool fitWidth = false;
    public bool fitHeight = true;

    Transform mTrans;

    public Scaling activeScaling
    {
        get
        {
            if (scalingStyle == Scaling.ConstrainedOnMobiles) return Application.isMobilePlatform ? Scaling.Constrained : Scaling.Flexible;
            return scalingStyle;
        }
    }

    public int activeHeight
    {
        get
        {
            if (activeScaling == Scaling.Flexible)
            {
                int h = Screen.height;
                if (h < minimumHeight) h = minimumHeight;
                if (h > maximumHeight) h = maximumHeight;
                return h;
            }
            float aspect = (float)Screen.width / Screen.height;
            float initialAspect = (float)manualWidth / manualHeight;
            if (fitWidth && fitHeight) return aspect < initialAspect ? Mathf.RoundToInt(manualWidth / aspect) : manualHeight;
            if (fitWidth) return Mathf.RoundToInt(manualWidth / aspect);
            return manualHeight;
        }
    }

    void Awake() { mTrans = transform; }
    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }
    void Start() { UpdateScale(); }
    void Update() { UpdateScale(); }

    public void UpdateScale()
    {
        if (mTrans == null) mTrans = transform;
        float calcActiveHeight = activeHeight;
        if (calcActiveHeight > 0f)
        {
            float size = 2f / calcActiveHeight;
            Vector3 ls = mTrans.localScale;
            if (!(Mathf.Abs(ls.x - size) <= float.Epsilon) || !(Mathf.Abs(ls.y - size) <= float.Epsilon) || !(Mathf.Abs(ls.z - size) <= float.Epsilon))
                mTrans.localScale = new Vector3(size, size, size);
        }
    }
}
