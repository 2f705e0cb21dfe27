/*
 * Drives a stack of animated progress layers plus one "extend" layer. AnimProgress maps a
 * normalised Value onto an NGUI progress bar (style 0), or onto a UITexture whose width and uv
 * width scale together (style 1). UIProgress2 stores each layer's target in raw units, along with
 * a speed of maxValue/time per second, and Update moves each layer's Value toward its target once
 * the layer's delay has passed. Visibility goes through UIVisibleHelper, and a deferred hide waits
 * until no layer is still animating.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AnimProgress
{
    public UIProgressBar progressBar;
    public float time = 2;
    public float delay = 0;
    public float minValue;
    public float maxValue = 1;
    public float dspeed;
	/// <summary>
	/// Number of grid cells across the full bar; it feeds the uv width computed in PerGridValue.
	/// </summary>
	public int gridNum = 17;//多少格
	[HideInInspector]
	[SerializeField]
	public bool changed; //Value是否已改变
	[SerializeField]
	[HideInInspector]
	public float beginTime; //开始时间
	
	/// <summary>
	/// Held in raw units, the same units as maxValue, not as a 0..1 fraction.
	/// </summary>
	[HideInInspector] [SerializeField] public float target = 1f;  //目标
	
	public int style;//0:using progressBar, 1: using uvrect
	public UITexture f;
	public UITexture b;
	public int initWidth;
	public float initRW;
	private float mPerGridValue;//每格的值，0.05～1
	public float PerGridValue
	{
		get{return mPerGridValue;}
		set
		{
			mPerGridValue = value;
			// The uv width at full value; for example, maxValue 1000, gridNum 17 and a per-grid
			// value of 100 give 1000 / 1700 ≈ 0.59, which Value later scales down.
			initRW = maxValue / (gridNum * mPerGridValue);
			if (null != f)
				f.uvRect = new Rect(f.uvRect.xMin, f.uvRect.yMin, initRW, f.uvRect.height);
			if (null != b)
				b.uvRect = new Rect(b.uvRect.xMin, b.uvRect.yMin, initRW, b.uvRect.height);
		}
	}
	
	private float mValue;
	public float Value
	{
		get{return mValue;}
		set
		{
			if (style == 0)
			{
				if (null != progressBar)
					progressBar.value = value;
			}
			else if (style == 1)
			{
				if (null != f)
				{
					// Width and uv width scale by the same factor, so the texture is cropped
					// rather than stretched; for example, value 0.5 with initWidth 200 gives width
					// 100 and half of initRW.
					f.width = Mathf.RoundToInt(value * initWidth);
					f.uvRect = new Rect(f.uvRect.xMin, f.uvRect.yMin, value * initRW, f.uvRect.height);
				}
			}
			// Stored even when no widget is assigned, because Update reads Value back to work out
			// the current raw position.
			mValue = value;
		}
	}
    //从左往右
    public void SetLTR()
    {
		if (null != progressBar)
		    progressBar.fillDirection = UIProgressBar.FillDirection.LeftToRight;
    }
    //从右往左
    public void SetRTL()
    {
		if (null != progressBar)
		    progressBar.fillDirection = UIProgressBar.FillDirection.RightToLeft;
    }
    
	//显示/隐藏
    public void SetVisible(UIVisibleHelper vcontainer, bool visible)
    {
		if (null != vcontainer)
		{
			if (null != progressBar)
	        	vcontainer.SetVisible(progressBar.cachedTransform.gameObject, visible);
		}
    }
	
	public void Init()
	{
		if(progressBar != null)
		{
			// Starts the bar full; only style 0 widgets are touched.
			progressBar.value = 1;
		}
	}
}

[AddComponentMenu("NGUI/Interaction/NGUI Progress Bar2")]
[ExecuteInEditMode]
public class UIProgress2 : UIWidgetContainer 
{
    public AnimProgress[] progressBars;
    public AnimProgress extendProgressBar;  
 	[HideInInspector][SerializeField] float rawValue;   //总进度
    
    private Transform mTrans;
    private UIPanel panel;
    private bool mIsVisible;
    private bool mHideAction;
    private bool mNeverShow;   
	/// <summary>
	/// While this is true, SetExtendValue shows the extend layer even for zero or negative values.
	/// </summary>
	private bool alwaysShowExtend = true;//即使实际值为0也显示

    private UIVisibleHelper visibleHelper = new UIVisibleHelper();

    public void Awake()
    {
        mTrans = transform;
        panel = GetComponent<UIPanel>();
        
        // Calls the private overload, so the object and its children are shown at once.
        SetVisible(true);
    }
    
	public void SetDepth(float depth) 
	{
		if (panel != null)
			panel.depth = (int)(-depth * 10f) - 2000;
	}

    public void SetLeftToRight()
    {
        for (int i = 0; i < progressBars.Length; i++)
            progressBars[i].SetLTR();
        extendProgressBar.SetLTR();
    }

    public void SetRightToLeft()
    {
        for (int i = 0; i < progressBars.Length; i++)
            progressBars[i].SetRTL();
        extendProgressBar.SetRTL();
    }

    public void SetValue(float value, float min, float max)
    {
        // Value is set as value/(max - min) without subtracting min; for example, value 50 with
        // min 0 and max 200 gives 0.25. Setting target to the same value leaves Update nothing to
        // animate.
        float valueDelta = max - min;
        
        for (int i = 0; i < progressBars.Length; i++)
        {
            progressBars[i].target = value;
            progressBars[i].Value = value / valueDelta;
            progressBars[i].minValue = min;
			progressBars[i].maxValue = max;
        }
        extendProgressBar.minValue = min;
		extendProgressBar.maxValue = max;
    }
    
    public void SetExtendValue(float value)
    {
		if (value <= 0 && !alwaysShowExtend)
			extendProgressBar.SetVisible(visibleHelper, false);
		else
       		extendProgressBar.SetVisible(visibleHelper, true);
		
        // Normalised by maxValue alone, so the extend layer's minValue has no effect here.
        extendProgressBar.Value = value / extendProgressBar.maxValue;
    }
    
	//设置每层最大，最小值
    public void SetMinMax(float min, float max)
    {
        for (int i = 0; i < progressBars.Length; i++)
        {
            progressBars[i].minValue = min;
			progressBars[i].maxValue = max;
        }
        extendProgressBar.minValue = min;
		extendProgressBar.maxValue = max;
    }

    public void SetSpeed(int layer, float time)
    {
        if (layer < 0 || layer >= progressBars.Length)
            return;
        
        progressBars[layer].time = time;
    }
	
    public void SetVisible(bool val, bool instant)
    {
        // Hiding without instant only marks a pending hide, which Update completes once every
        // layer has stopped animating. Showing without instant just cancels a pending hide without
        // changing visibility.
        mHideAction = !val;
        // Any hide, or an instant show, stops a pending _AutoHide coroutine so it cannot hide the
        // bar afterwards.
        if (mHideAction || val && instant)
            StopAllCoroutines();

        if (instant)
            SetVisible(val);
    }
    
    private void SetVisible(bool val)
    {
        mIsVisible = val;
        visibleHelper.SetVisible(this.gameObject, mIsVisible);
        // Each direct child is toggled as well as the object itself.
        for (int i = 0, imax = mTrans.childCount; i < imax; i++)
            visibleHelper.SetVisible(mTrans.GetChild(i).gameObject, mIsVisible);
    }

    public void AutoHide(float time)
    {
        // Skipped while the object is inactive, since Unity cannot start coroutines on an inactive
        // GameObject, and skipped while a hide is already pending.
        if (!gameObject.activeInHierarchy || mHideAction)
            return;
        
        // Started by name so that stopping by name ends any previous one; StopAllCoroutines in
        // SetVisible also ends it.
        StopCoroutine("_AutoHide");
        StartCoroutine("_AutoHide", time);
    }
    
    IEnumerator _AutoHide(float time)
    {
        yield return new WaitForSeconds(time);
        SetVisible(false);
    }

    public void SetTarget(float value)
    {
        for (int i = 0; i < progressBars.Length; i++)
        {
            // Targets within 0.001 of the current one are ignored, so near-identical calls do not
            // restart the animation.
            if (Mathf.Abs(progressBars[i].target - value) > 0.001f)
            {
                progressBars[i].target = value;
                if (!progressBars[i].changed)
                    progressBars[i].beginTime = Time.time + progressBars[i].delay;
	
                // Crosses the full range in time seconds; for example, maxValue 1000 with time 2
                // gives 500 units per second.
                progressBars[i].dspeed = progressBars[i].maxValue / progressBars[i].time;
                progressBars[i].changed = true;
            }
        }
    }

	//设置目标值（固定格子大小）
	public void SetTargetWithExtendValue(float fMainValue, float fMaxMainValue, float fExtendValue, float fMaxExtendValue, float perGridValue = 100f, bool imm = false)
    {
		// With imm, the layers jump straight to the target and changed is cleared. Otherwise they
		// are marked to animate in Update. In both cases, maxValue and the grid size are updated
		// first.
		float fMaxTotal = fMaxMainValue;
		
		if (imm)
		{
			for (int i = 0; i < progressBars.Length; i++)
	        {
	            progressBars[i].target = fMainValue;
	            if (!progressBars[i].changed)
	                progressBars[i].beginTime = Time.time + progressBars[i].delay;
			
				progressBars[i].maxValue = fMaxTotal;
				// Must come after maxValue is assigned, because the setter computes the uv width
				// from maxValue.
				progressBars[i].PerGridValue = perGridValue;
	            progressBars[i].changed = false;
				
	            progressBars[i].dspeed = progressBars[i].maxValue / progressBars[i].time;
				// Applied directly, clamped to 0..1; for example, target 750 of 1000 gives 0.75.
				progressBars[i].Value = Mathf.Clamp01(progressBars[i].target / fMaxTotal);
	        }
		}
		else
		{
	        for (int i = 0; i < progressBars.Length; i++)
	        {
	            progressBars[i].target = fMainValue;
	            if (!progressBars[i].changed)
	                progressBars[i].beginTime = Time.time + progressBars[i].delay;
			
				progressBars[i].maxValue = fMaxTotal;
				progressBars[i].PerGridValue = perGridValue;
	            progressBars[i].changed = true;
	            progressBars[i].dspeed = progressBars[i].maxValue / progressBars[i].time;
	        }
		}
		
		// The extend layer gets its own maximum but shares the same per-grid value, so grid cells
		// look the same size on both.
		extendProgressBar.maxValue = fMaxExtendValue;
		extendProgressBar.PerGridValue = perGridValue;
		
        SetExtendValue(fExtendValue);
    }
    
    public void Update()
    {
       for (int i = 0; i < progressBars.Length; i++)
        {
            if (progressBars[i].changed && Time.time >= progressBars[i].beginTime)
            {
                // smoothDeltaTime keeps the step steady when frame times vary.
                float dv = Time.smoothDeltaTime * progressBars[i].dspeed;
                float value = progressBars[i].Value;
                float minValue = progressBars[i].minValue;
                float maxValue = progressBars[i].maxValue;
                float valueDelta = maxValue - minValue;

                // Converts the normalised Value back to raw units; for example, Value 0.5 with
                // range 0..1000 gives 500. With target 800, dspeed 500 and a 0.02 s frame, the
                // step is 10, giving 510 and a Value of 0.51.
                float _target = value * valueDelta;  //还原被处理之前的目标
                float _rst = 0;

                float t = progressBars[i].target;
                if (t > _target)
                {
                    _rst = _target + dv;
                    // Snaps to the target on overshoot and ends the animation, so the bar never
                    // passes the target.
                    if (_rst >= t)
                    {
                        _rst = t;
                        progressBars[i].changed = false;
                    }
                    progressBars[i].Value = Mathf.Clamp01(_rst / valueDelta);
                }
                else if (t < _target)
                {
                    _rst = _target - dv;
                    if (_rst <= t)
                    {
                        _rst = t;
                        progressBars[i].changed = false;
                    }
                    progressBars[i].Value = Mathf.Clamp01(_rst / valueDelta);
                }
                else
                {
					// Already at the target, so the value is just written once and the animation
					// ends.
					progressBars[i].Value = Mathf.Clamp01(t / valueDelta);
					progressBars[i].changed = false;
                }
            }
        }

        // Completes a hide requested through SetVisible(false, false) only after every layer has
        // reached its target.
        if (mHideAction)
        {
            bool needHide = true;
            for (int i = 0; i < progressBars.Length; i++)
            {
                if (progressBars[i].changed)
				{
					needHide = false;
				}
            }

            if (needHide)
            {
                SetVisible(false); //不能显示
                mHideAction = false;
            }
        }
    }
}
