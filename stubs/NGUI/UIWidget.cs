// Stand-in for the widget library's UIRect and UIWidget: a rectangle of width x height around its
// pivot, with depth, colour and alpha; its corners and visibility come from its transform and panel.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    protected Transform mTrans;

    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

    public abstract float alpha { get; set; }
    public abstract float CalculateFinalAlpha(int frameID);
    public float finalAlpha { get { return CalculateFinalAlpha(Time.frameCount); } }
    public abstract Vector3[] localCorners { get; }
    public abstract Vector3[] worldCorners { get; }

    // The nearest panel at or above this object.
    protected UIPanel ParentPanel(Transform from)
    {
        for (Transform t = from; t != null; t = t.parent)
        {
            UIPanel p = t.GetComponent<UIPanel>();
            if (p != null && p != (object)this) return p;
        }
        return null;
    }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    public Vector4 drawRegion = new Vector4(0f, 0f, 1f, 1f);
    public bool mChanged = true;

    public virtual int minWidth { get { return 2; } }
    public virtual int minHeight { get { return 2; } }

    public int width
    {
        get { return mWidth; }
        set { int v = Mathf.Max(value, minWidth); if (mWidth != v) { mWidth = v; MarkAsChanged(); } }
    }
    public int height
    {
        get { return mHeight; }
        set { int v = Mathf.Max(value, minHeight); if (mHeight != v) { mHeight = v; MarkAsChanged(); } }
    }
    public void SetDimensions(int w, int h) { width = w; height = h; }

    public Color color { get { return mColor; } set { if (mColor != value) { mColor = value; MarkAsChanged(); } } }
    // The game's own addition to the widget: drawn in grey while set.
    [SerializeField] protected bool mGray = false;
    public bool Gray { get { return mGray; } set { if (mGray != value) { mGray = value; MarkAsChanged(); } } }
    public override float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; color = c; } }
    public override float CalculateFinalAlpha(int frameID)
    {
        UIPanel p = panel;
        return mColor.a * (p != null ? p.finalAlpha : 1f);
    }

    public int depth { get { return mDepth; } set { if (mDepth != value) { mDepth = value; MarkAsChanged(); } } }

    // Changing the pivot keeps the widget where it is drawn, moving its transform instead.
    public Pivot pivot
    {
        get { return mPivot; }
        set
        {
            if (mPivot == value) return;
            Vector3 before = worldCorners[0];
            mPivot = value;
            MarkAsChanged();
            Vector3 after = worldCorners[0];
            Transform t = cachedTransform;
            Vector3 pos = t.position;
            float z = t.localPosition.z;
            pos.x += before.x - after.x;
            pos.y += before.y - after.y;
            t.position = pos;
            pos = t.localPosition;
            pos.x = Mathf.Round(pos.x);
            pos.y = Mathf.Round(pos.y);
            pos.z = z;
            t.localPosition = pos;
        }
    }
    public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

    public UIPanel panel { get { return ParentPanel(cachedTransform); } }

    // Bottom-left, top-left, top-right, bottom-right, around the pivot.
    public override Vector3[] localCorners
    {
        get
        {
            Vector2 offset = pivotOffset;
            float x0 = -offset.x * mWidth;
            float y0 = -offset.y * mHeight;
            float x1 = x0 + mWidth;
            float y1 = y0 + mHeight;
            return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }
    public override Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            Transform t = cachedTransform;
            for (int i = 0; i < 4; i++) c[i] = t.TransformPoint(c[i]);
            return c;
        }
    }

    // Drawn: enabled and active, not transparent, and inside its panel's clipping.
    public bool isVisible
    {
        get
        {
            if (!isActiveAndEnabled || finalAlpha < 0.001f) return false;
            UIPanel p = panel;
            return p == null || p.IsVisible(this);
        }
    }

    public virtual void MarkAsChanged() { mChanged = true; }
    public virtual void MakePixelPerfect() { }
}

// Base of the library's interactive widgets that hold no rectangle of their own.
public abstract class UIWidgetContainer : MonoBehaviour
{
}
