/*
 * Works like the UIProgress2 layers but with more display styles. Style 0 drives an NGUI progress
 * bar. Style 1 drives a filled sprite and a DynamicSprite's fill. Styles 2 and 3 set a
 * DynamicSprite width from the value, and style 4 sets a fill plus a DynamicGridMask grid. Each
 * layer carries a registerType, and SetTargetValue only updates the layers, and the extend layer,
 * whose registerType equals the given type. Visibility switches the GameObjects on and off with
 * NGUITools.SetActive, and Update does nothing while the bar is hidden.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AnimProgress3
{
    public UIProgressBar progressBar;
    public UISprite f;  //前层
    public UISprite b;  //后层
	public DynamicSprite dynamicFore;
	public DynamicSprite dynamicBg;
	public DynamicGridMask dynamicGrid;
	public GameObject fObj;
	public GameObject bObj;
	public Transform offsetTrans;
	/// <summary>
	/// Matched against the type argument of SetTargetValue; -1 marks a layer that has not been
	/// registered.
	/// </summary>
	public int registerType = -1;
	
	private Transform FObjectCachedTransform;
	/// <summary>
	/// Full display width, used to turn raw values into widths in styles 2 and 3.
	/// </summary>
	public float maxWidth;//显示的总点数区的宽度
	private List<GameObject> fObjs = new List<GameObject>();
	/// <summary>
	/// Raw units per grid cell; it is used as a divisor in styles 2 to 4.
	/// </summary>
	public int valuePerGrid;//每格所代表的值
	private float giridWidth;

	public float time = 2;
    public float delay = 0;
    public float minValue;
    public float maxValue = 1;
    public float dspeed;
	
	/// <summary>
	/// Cap on the number of grid cells style 4 will draw.
	/// </summary>
	private static readonly ushort maxGridNum = 18;
	public int gridNum = 17;//多少格、
	[HideInInspector]
	[SerializeField]
	public bool changed; //Value是否已改变
	[HideInInspector]
	[SerializeField]
	public float beginTime; //开始时间
	
	[HideInInspector][SerializeField] public float target = 1f;  //目标
	
	public int style;//0:using progressBar, 1: using uvrect
	public int initWidth;
	public float initRW;
	private float mPerGridValue;//每格的值，0.05～1
	public void Init()
	{
		if(progressBar != null)
		{
			progressBar.value = 1;
		}
	}


	public float PerGridValue
	{
		get{return mPerGridValue;}
		set
		{
			mPerGridValue = value;
			initRW = maxValue / (gridNum * mPerGridValue);
			if (this.style == 2)
			{
				// Styles 2 and 3 pass the truncated per-grid value through the same width
				// calculation that Value uses.
				this.CalculateStly2AndDisplay((int)mPerGridValue, this.UpdateDisplay2);
			}
			else if(this.style == 3)
			{
				this.CalculateStly2AndDisplay((int)mPerGridValue, this.UpdateDisplay3);
			}
			else
			{
				var valuePerGrid = mPerGridValue;
				// Values above 1 are read as percentages and stored scaled; for example, 25
				// becomes 0.25. initRW has already been computed from the unscaled value above.
				if (valuePerGrid > 1)
				{
					valuePerGrid = valuePerGrid / 100f;
					mPerGridValue = valuePerGrid;
				}
				if (null != f)
				{
					f.fillAmount = valuePerGrid;
				}
				if (null != b)
				{
					b.fillAmount = valuePerGrid;
				}
			}
			
		}
	}

	/// <summary>修改碎片层
	/// 
	/// </summary>
	/// <param name="spriteName">碎片层的名称</param>
	public void ChangeCoverSprite (string spriteName)
	{
		// Styles 1 and 4 swap the front sprite and the DynamicSprite. Style 2 swaps the sprite on
		// bObj instead. Other styles are left unchanged.
		if (style == 1 || style ==4)
		{
			if (null != f)
			{
				f.spriteName = spriteName;
			}
			if(this.dynamicFore != null)
			{
				this.dynamicFore.SetSprite(spriteName);
			}
		}
		else if(style == 2)
		{
			if (this.bObj != null)
			{
				UISprite bSprite = this.bObj.GetComponent<UISprite>();
				if (bSprite != null)
				{
					bSprite.spriteName = spriteName;
				}
			}
			if (this.dynamicFore != null)
			{
				this.dynamicFore.SetSprite(spriteName);
			}
		}

	}
	
	/// <summary>修改前层的Sprite（主题颜色层的图片）
	/// 
	/// </summary>
	/// <param name="spriteName">图片的名字</param>
	public void ChangeForegroundSprite (string spriteName)
	{
		// Only style 2 has a separate foreground object to restyle.
		if(style == 2)
		{
			if (this.fObj != null)
			{
				UISprite sprite =this.fObj.GetComponent<UISprite>();
				if (sprite != null)
				{
					sprite.spriteName = spriteName;
				}
			}
		}
	}
	private delegate void UpdateDisplay(int gridNum,float gridWidth,float bgWidth);

	/// <summary>
	/// Turns a raw value into widths. For example, value 500 with maxWidth 200, maxValue 1000 and
	/// valuePerGrid 100 gives bgWidth 100, 10 cells of width 20, and 500 / 100 = 5 whole cells
	/// filled. gridNum is overwritten with the truncated cell count.
	/// </summary>
	private void CalculateStly2AndDisplay(int value, UpdateDisplay cb)
	{
		//处理样式是2的做特殊处理
		float gridWidth = 100f;
		float bgWidth = 100f;
		bgWidth = value * this.maxWidth / this.maxValue;
		float tempNum = this.maxValue / this.valuePerGrid;
		gridWidth = this.maxWidth / tempNum;
		this.gridNum = (int)tempNum;
		// This is integer division, so valuePerGrid must be non-zero here, or a
		// DivideByZeroException is thrown.
		int valuePreGrid = value / this.valuePerGrid;
		cb(valuePreGrid,gridWidth,bgWidth);
	}

	private void UpdateSytle4Grids(float value)
	{
		if(this.dynamicGrid == null)return;
		// 98 rather than 100 keeps the last cell from touching the end of the bar.
		float maxPercent = 98;//算一个格子的大小占最大的百分比　不让顶到头　所以用98
		float tempNum = this.maxValue / this.valuePerGrid;
		//计算grid占总长度的百分比
		float gridPercent = this.valuePerGrid / this.maxValue * maxPercent;
		this.gridNum = (int)(this.maxValue / this.valuePerGrid);
		// Over 18 cells the count is capped and the percentage is shared out evenly; for example,
		// maxValue 5000 gives 50 cells, capped to 18 at 98 / 18 ≈ 5.44 percent each.
		if (this.gridNum > (int) AnimProgress3.maxGridNum)
		{
			this.gridNum = (int) AnimProgress3.maxGridNum;
			gridPercent = maxPercent / this.gridNum;
		}
		this.dynamicGrid.SetGridParam(this.gridNum,gridPercent);
	}

	private void UpdateDisplay2(int gridNum,float gridWidth,float bgWidth)
	{
		if(this.dynamicFore != null)
		{
			// Style 2 shows the computed width, so the bar shrinks with the value.
			this.dynamicFore.fWidth = bgWidth;
		}
	}

	private void UpdateDisplay3(int gridNum,float gridWidth,float bgWidth)
	{
		if(this.dynamicFore != null)
		{
			// Style 3 always draws the full width, whatever the value.
			this.dynamicFore.fWidth = this.maxWidth;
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
					f.fillAmount = value;
				}
				if(this.dynamicFore != null)
				{
					this.dynamicFore.fFill = value;
				}
			}
			else if(style == 2)
			{
				// Converts back to raw units and truncates before the width calculation; for
				// example, 0.5 × 1000 gives 500.
				this.CalculateStly2AndDisplay((int)(value * maxValue), UpdateDisplay2);
			}
			else if(style == 3)
			{
				this.CalculateStly2AndDisplay((int)(value * maxValue), UpdateDisplay3);
			}
			else if (style == 4)
			{
				if(this.dynamicFore != null)
				{
					this.dynamicFore.fFill = value;
				}
				// Rebuilds the grid along with the fill, because the cell layout depends on
				// maxValue and valuePerGrid.
				this.UpdateSytle4Grids(value * maxValue);
			}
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

	/// <summary>
	/// Reapplies the style 4 grid layout after maxValue or valuePerGrid has changed without Value
	/// being set.
	/// </summary>
	internal void Refresh()
	{
		if(this.style == 4)
		{
			this.UpdateSytle4Grids(this.mValue * this.maxValue);
		}
	}
}

[AddComponentMenu("NGUI/Interaction/NGUI Progress Bar2")]
[ExecuteInEditMode]
public class UIProgress3 : UIWidgetContainer 
{
    public AnimProgress3[] progressBars;
    public AnimProgress3 extendProgressBar;  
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
        
        // Calls the private overload, so the object and its children are activated at once.
        SetVisible(true);
    }
	
	public void SetCoverSprite(int index, string name)
	{
		if(index >= 0 && index < this.progressBars.Length)
		{
			this.progressBars[index].ChangeCoverSprite(name);
		}
	}

	public void SetForegroundSprite(int index, string name)
	{
		if(index >= 0 && index < this.progressBars.Length)
		{
			this.progressBars[index].ChangeForegroundSprite(name);
		}
	}

	public void SetDepth(float depth, int add) 
	{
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

	/// <summary>
	/// Sets the registerType that SetTargetValue later matches against; out-of-range indices are
	/// ignored.
	/// </summary>
	public void InitCustomType(int index,int type)
	{
		if(index >= 0 && index < this.progressBars.Length)
		{
			this.progressBars[index].registerType = type;
		}
	}

	public void InitExtentType(int type)
	{
		if (this.extendProgressBar != null)
		{
			this.extendProgressBar.registerType = type;
		}
	}

    public void SetValue(float value, float min, float max)
    {
        float valueDelta = max - min;
        
        for (int i = 0; i < progressBars.Length; i++)
        {
            progressBars[i].target = value;
            // Not offset by min; for example, value 50 with range 0..200 gives 0.25. Target is set
            // to the same value, so Update has nothing to animate.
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

    /// <summary>
    /// Returns 0 for an out-of-range layer rather than throwing.
    /// </summary>
    public float GetSpeed(int layer)
    {
        if (layer < 0 || layer >= progressBars.Length)
            return 0f;
		
        return progressBars[layer].time;
    }

    public void SetVisible(bool val, bool instant)
    {
        // Hiding without instant only marks a pending hide, which Update completes once every
        // layer has stopped. Showing without instant just cancels a pending hide.
        mHideAction = !val;
        if (mHideAction || val && instant)
            StopAllCoroutines();

        if (instant)
            SetVisible(val);
    }
    
    private void SetVisible(bool val)
    {
        mIsVisible = val;
		// Deactivating the GameObject also stops this component's Update and any running
		// coroutines.
		NGUITools.SetActive(this.gameObject, mIsVisible);
        for (int i = 0, imax = mTrans.childCount; i < imax; i++)
			NGUITools.SetActive(mTrans.GetChild(i).gameObject, mIsVisible);
    }


	/// <summary>设置血条的目标的值
	/// type遵照registerType的枚举值
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="fMainValue">F main value.</param>
	/// <param name="fMaxMainValue">F max main value.</param>
	/// <param name="perGridValue">Per grid value.</param>
	/// <param name="imm">If set to <c>true</c> imm.</param>
	public void SetTargetValue(int type, float fMainValue, float fMaxMainValue, int perGridValue = 100, bool imm = false)
	{
		// Only layers whose registerType equals type are changed. With imm, they jump to the
		// target; otherwise they animate in Update. Refresh then reapplies the style 4 grid for
		// the new valuePerGrid.
		float fMaxTotal = fMaxMainValue;
		if (imm)
		{
			
			for (int i = 0; i < progressBars.Length; i++)
			{
				if (type == progressBars[i].registerType)
				{
					progressBars[i].target = fMainValue;
					if (!progressBars[i].changed)
						progressBars[i].beginTime = Time.time + progressBars[i].delay;
					
					progressBars[i].maxValue = fMaxTotal;
					progressBars[i].valuePerGrid = perGridValue;
					progressBars[i].changed = false;
					// A time of zero or less would make the speed division meaningless, so a fixed
					// 9999 units per second is used instead, which is near-instant for most
					// ranges.
					if (progressBars[i].time > 0)
					{
						progressBars[i].dspeed = progressBars[i].maxValue / progressBars[i].time;
					}
					else
					{
						progressBars[i].dspeed = 9999;
					}
					// Applied directly, clamped to 0..1; for example, target 300 of 1200 gives
					// 0.25.
					progressBars[i].Value = Mathf.Clamp01(progressBars[i].target / fMaxTotal);
					progressBars[i].Refresh();
				}
			}
		}
		else
		{
			for (int i = 0; i < progressBars.Length; i++)
			{
				if (type == progressBars[i].registerType)
				{
					progressBars[i].target = fMainValue;
					if (!progressBars[i].changed)
						progressBars[i].beginTime = Time.time + progressBars[i].delay;
					
					progressBars[i].maxValue = fMaxTotal;
					progressBars[i].valuePerGrid = perGridValue;
					progressBars[i].changed = true;
					if (progressBars[i].time > 0)
					{
						progressBars[i].dspeed = progressBars[i].maxValue / progressBars[i].time;
					}
					else
					{
						progressBars[i].dspeed = 9999;
					}
					// Value is not set on this path, so Refresh lays out the grid for the current
					// value, and Update then animates toward the target.
					progressBars[i].Refresh();
				}
			}
		}
		// The extend layer follows the main value when its registerType matches, with its own
		// maximum set to fMaxMainValue.
		if (this.extendProgressBar != null && type == extendProgressBar.registerType)
		{
			extendProgressBar.maxValue = fMaxMainValue;
			SetExtendValue(fMainValue);
		}
    }

    /// <summary>
    /// Jumps every layer that is still animating straight to its target, ignoring any remaining
    /// delay.
    /// </summary>
    public void UpdateImmediate()
    {
        for (int i = 0; i < progressBars.Length; i++)
        {
            if (progressBars[i].changed)
            {
                float minValue = progressBars[i].minValue;
                float maxValue = progressBars[i].maxValue;
                float valueDelta = maxValue - minValue;
                float target = progressBars[i].target;

                progressBars[i].Value = Mathf.Clamp01(target / valueDelta);
                progressBars[i].changed = false;
			}

        }
    }
    
    public void Update()
    {

        // While hidden, no layer advances and any pending hide waits, so changes resume when the
        // bar is shown again.
        if (!mIsVisible)
            return;
       for (int i = 0; i < progressBars.Length; i++)
        {
            if (progressBars[i].changed && Time.time >= progressBars[i].beginTime)
            {
                float dv = Time.smoothDeltaTime * progressBars[i].dspeed;
                float value = progressBars[i].Value;
                float minValue = progressBars[i].minValue;
                float maxValue = progressBars[i].maxValue;
                float valueDelta = maxValue - minValue;

                // Converts the normalised Value back to raw units; for example, Value 0.25 with
                // range 0..1200 gives 300. With target 600, dspeed 600 and a 0.02 s frame, this
                // gives 312, or a Value of 0.26.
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
