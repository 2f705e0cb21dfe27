// Stand-in for the widget library's UIProgressBar and UISlider: a 0-1 value (in steps if asked) shown
// by the foreground's fill or drawn region and by the thumb's place along it; onChange runs on change.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
    public delegate void OnDragFinished();

    public static UIProgressBar current;

    [System.NonSerialized] public OnDragFinished onDragFinished;
    public Transform thumb;
    public int numberOfSteps = 0;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected UIWidget mBG;
    [SerializeField] protected UIWidget mFG;
    [SerializeField] protected float mValue = 1f;
    [SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;

    protected Transform mTrans;

    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
    public UIWidget backgroundWidget { get { return mBG; } set { mBG = value; } }
    public UIWidget foregroundWidget { get { return mFG; } set { mFG = value; } }
    public FillDirection fillDirection { get { return mFill; } set { if (mFill != value) { mFill = value; ForceUpdate(); } } }

    public float value
    {
        get
        {
            if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
            return mValue;
        }
        set
        {
            float val = Mathf.Clamp01(value);
            if (mValue != val)
            {
                float before = this.value;
                mValue = val;
                if (before != this.value)
                {
                    ForceUpdate();
                    if (current == null && NGUITools.GetActive(this) && EventDelegate.IsValid(onChange))
                    {
                        current = this;
                        EventDelegate.Execute(onChange);
                        current = null;
                    }
                }
            }
        }
    }

    public float alpha
    {
        get { return mFG != null ? mFG.alpha : (mBG != null ? mBG.alpha : 1f); }
        set
        {
            if (mFG != null) mFG.alpha = value;
            if (mBG != null) mBG.alpha = value;
            if (thumb != null) { UIWidget w = thumb.GetComponent<UIWidget>(); if (w != null) w.alpha = value; }
        }
    }

    protected bool isHorizontal { get { return mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft; } }
    protected bool isInverted { get { return mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom; } }

    protected virtual void Start() { ForceUpdate(); }

    public virtual void ForceUpdate()
    {
        if (mFG != null)
        {
            UIBasicSprite sprite = mFG as UIBasicSprite;
            float v = value;
            if (isHorizontal)
            {
                if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
                {
                    if (sprite.fillDirection == UIBasicSprite.FillDirection.Horizontal || sprite.fillDirection == UIBasicSprite.FillDirection.Vertical)
                    {
                        sprite.fillDirection = UIBasicSprite.FillDirection.Horizontal;
                        sprite.invert = isInverted;
                    }
                    sprite.fillAmount = v;
                }
                else
                {
                    mFG.drawRegion = isInverted ? new Vector4(1f - v, 0f, 1f, 1f) : new Vector4(0f, 0f, v, 1f);
                    mFG.enabled = v > 0.001f;
                }
            }
            else if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
            {
                if (sprite.fillDirection == UIBasicSprite.FillDirection.Horizontal || sprite.fillDirection == UIBasicSprite.FillDirection.Vertical)
                {
                    sprite.fillDirection = UIBasicSprite.FillDirection.Vertical;
                    sprite.invert = isInverted;
                }
                sprite.fillAmount = v;
            }
            else
            {
                mFG.drawRegion = isInverted ? new Vector4(0f, 1f - v, 1f, 1f) : new Vector4(0f, 0f, 1f, v);
                mFG.enabled = v > 0.001f;
            }
        }

        if (thumb != null && (mFG != null || mBG != null))
        {
            Vector3[] corners = mFG != null ? mFG.worldCorners : mBG.worldCorners;
            float v = isInverted ? 1f - value : value;
            if (isHorizontal)
            {
                Vector3 v0 = Vector3.Lerp(corners[0], corners[1], 0.5f);
                Vector3 v1 = Vector3.Lerp(corners[2], corners[3], 0.5f);
                SetThumbPosition(Vector3.Lerp(v0, v1, v));
            }
            else
            {
                Vector3 v0 = Vector3.Lerp(corners[0], corners[3], 0.5f);
                Vector3 v1 = Vector3.Lerp(corners[1], corners[2], 0.5f);
                SetThumbPosition(Vector3.Lerp(v0, v1, v));
            }
        }
    }

    protected void SetThumbPosition(Vector3 worldPos)
    {
        Transform p = thumb.parent;
        if (p != null)
        {
            worldPos = p.InverseTransformPoint(worldPos);
            worldPos.x = Mathf.Round(worldPos.x);
            worldPos.y = Mathf.Round(worldPos.y);
            worldPos.z = 0f;
            if (Vector3.Distance(thumb.localPosition, worldPos) > 0.001f) thumb.localPosition = worldPos;
        }
        else if (Vector3.Distance(thumb.position, worldPos) > 0.00001f) thumb.position = worldPos;
    }
}

public class UISlider : UIProgressBar
{
    public float sliderValue { get { return value; } set { this.value = value; } }
}
