// Stand-in for the widget library's UIPanel: depth, alpha, clipping region and offset, the render queue
// its draw calls would start at, and the visibility test of its widgets against its clipping.
using System.Collections.Generic;
using UnityEngine;

public static class UIDrawCall
{
    public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }
}

public class UIPanel : UIRect
{
    public enum RenderQueue { Automatic, StartAt, Explicit }
    public delegate void OnClippingMoved(UIPanel panel);

    public static List<UIPanel> list = new List<UIPanel>();

    [System.NonSerialized] public OnClippingMoved onClipMove;
    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int sortingOrder = 0;

    [SerializeField] float mAlpha = 1f;
    [SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
    [SerializeField] int mDepth = 0;
    [SerializeField] int mStartingRenderQueue = 3000;
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public override float CalculateFinalAlpha(int frameID)
    {
        UIPanel parent = ParentPanel(cachedTransform.parent);
        return mAlpha * (parent != null ? parent.finalAlpha : 1f);
    }

    public int depth { get { return mDepth; } set { mDepth = value; } }

    public UIDrawCall.Clipping clipping { get { return mClipping; } set { mClipping = value; } }
    public bool hasClipping { get { return mClipping == UIDrawCall.Clipping.SoftClip || mClipping == UIDrawCall.Clipping.TextureMask; } }
    public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }
    public Vector2 clipSoftness { get { return mClipSoftness; } set { mClipSoftness = value; } }
    public Vector4 finalClipRegion { get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); } }
    public float width { get { return GetViewSize().x; } }
    public float height { get { return GetViewSize().y; } }

    // Moving the clipping tells onClipMove, as a scroll view's movement does.
    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set
        {
            if (Mathf.Abs(mClipOffset.x - value.x) > 0.001f || Mathf.Abs(mClipOffset.y - value.y) > 0.001f)
            {
                mClipOffset = value;
                if (onClipMove != null) onClipMove(this);
            }
        }
    }

    // Without clipping the panel spans the screen.
    public Vector2 GetViewSize()
    {
        if (mClipping != UIDrawCall.Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
        UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
        float h = root != null ? root.activeHeight : Screen.height;
        return new Vector2(h * Screen.width / Screen.height, h);
    }

    public override Vector3[] localCorners
    {
        get
        {
            Vector4 cr = mClipping != UIDrawCall.Clipping.None ? finalClipRegion : Vector4.zero;
            Vector2 size = GetViewSize();
            float x0 = cr.x - 0.5f * size.x, y0 = cr.y - 0.5f * size.y;
            float x1 = x0 + size.x, y1 = y0 + size.y;
            return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }
    public override Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            for (int i = 0; i < 4; i++) c[i] = cachedTransform.TransformPoint(c[i]);
            return c;
        }
    }

    // Whether a rectangle given by its world corners overlaps the panel's clipping.
    public bool IsVisible(Vector3 a, Vector3 b, Vector3 c, Vector3 d)
    {
        if (!hasClipping) return true;
        Transform t = cachedTransform;
        a = t.InverseTransformPoint(a); b = t.InverseTransformPoint(b);
        c = t.InverseTransformPoint(c); d = t.InverseTransformPoint(d);
        Vector4 cr = finalClipRegion;
        float minX = cr.x - cr.z * 0.5f, maxX = cr.x + cr.z * 0.5f;
        float minY = cr.y - cr.w * 0.5f, maxY = cr.y + cr.w * 0.5f;
        float wMinX = Mathf.Min(a.x, b.x, c.x, d.x), wMaxX = Mathf.Max(a.x, b.x, c.x, d.x);
        float wMinY = Mathf.Min(a.y, b.y, c.y, d.y), wMaxY = Mathf.Max(a.y, b.y, c.y, d.y);
        return wMaxX >= minX && wMinX <= maxX && wMaxY >= minY && wMinY <= maxY;
    }
    public bool IsVisible(UIWidget w)
    {
        Vector3[] c = w.worldCorners;
        return IsVisible(c[0], c[1], c[2], c[3]);
    }
    public bool IsVisible(Vector3 worldPos) { return IsVisible(worldPos, worldPos, worldPos, worldPos); }

    // Automatic panels take queues in depth order from 3000, one per widget they hold; StartAt and
    // Explicit panels use their own value.
    public int startingRenderQueue
    {
        get
        {
            if (renderQueue != RenderQueue.Automatic) return mStartingRenderQueue;
            List<UIPanel> sorted = new List<UIPanel>(list);
            if (!sorted.Contains(this)) sorted.Add(this);
            sorted.Sort((x, y) => x.mDepth != y.mDepth ? x.mDepth.CompareTo(y.mDepth) : x.GetInstanceID().CompareTo(y.GetInstanceID()));
            int rq = 3000;
            foreach (UIPanel p in sorted)
            {
                if (p.renderQueue == RenderQueue.Explicit) continue;
                if (p.renderQueue == RenderQueue.StartAt) rq = p.mStartingRenderQueue;
                if (p == this) return rq;
                rq += 1 + p.GetComponentsInChildren<UIWidget>().Length;
            }
            return rq;
        }
        set { mStartingRenderQueue = value; }
    }

    public void Refresh() { }
    public void RebuildAllDrawCalls() { }
    public void ForceRender(bool force) { }
    public void SetDirty() { }
}
