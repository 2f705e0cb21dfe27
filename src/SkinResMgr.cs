/*
 * Two UI helpers. SkinResMgr passes skin texture loads and hand-offs to ItemResMgr and can release
 * a static cache of EntryTexture objects. SliderCtrl turns an NGUI slider plus add and subtract
 * buttons into a whole-number picker driven by a SliderParam given to OnShow. Button clicks step
 * curLength by one, and holding a button moves the slider every tickTime. Every slider change is
 * converted back to curLength, clamped to minLength..totalLength, and reported through
 * OnValueChange.
 */
using UnityEngine;
using System.Collections.Generic;





public class SkinResMgr
{
	public SkinResMgr()
	{
	}
	/// <summary>
	/// Static, so entries persist across instances until ReleaseAll releases and clears them.
	/// </summary>
	private static Dictionary<string, EntryTexture> skinTextureCache = new Dictionary<string, EntryTexture>();

	public static void LoadSkinRes(string skinName, EntryTexture.TextureLoadFinish onFinishListnerT)
	{
		ItemResMgr.LoadItemRes(skinName, onFinishListnerT);
	}

    /// <summary>
    /// Uses the same ItemResMgr call as LoadSkinRes, so big and normal skins load the same way
    /// here.
    /// </summary>
    public static void LoadBigSkin(string skinName, EntryTexture.TextureLoadFinish onFinishListnerT)
    {
        ItemResMgr.LoadItemRes(skinName, onFinishListnerT);
    }
	///<summary>
	///释放所有的皮肤
	///</summary>
	public static void ReleaseAll()
	{
		// Each non-null entry is released inside the loop, and the dictionary is cleared only
		// afterwards, so it is not modified while its keys are being enumerated.
		foreach (string key in skinTextureCache.Keys)
		{
			EntryTexture curEntryT = skinTextureCache[key] as EntryTexture;
			if (curEntryT != null)
			{
				curEntryT.Release();
			}
		}

		skinTextureCache.Clear();
	}

	public static void GrabEntryTextureToPvpLoadingResMgr(EntryTexture entry)
	{
		ItemResMgr.GrabEntryTextureToPvpLoadingResMgr(entry);
	}
	
}



public class SliderCtrl : BaseUI
{
    
    public UISlider Slider;
    public GameObject Add, Sub, Exit;
    public delegate void On_ValueChange(uint curLength);

    public class SliderParam
    {
        public uint minLength;
        public uint curLength;
        public uint totalLength;
        public On_ValueChange OnValueChange;

        public SliderParam(uint _minLength, uint _curLength, uint _totalLength, On_ValueChange changedCall = null)
        {
            minLength = _minLength;
            curLength = _curLength;
            totalLength = _totalLength;
            OnValueChange = changedCall;
        }
    }
    /// <summary>
    /// Set by OnShow; OnAdd, OnSub and GetCurrentValue read it without a check, so OnShow with a
    /// SliderParam must run first.
    /// </summary>
    SliderParam sliderParam;

    bool mMinusPressFlag = false;
    bool mPlusPressFlag = false;
    /// <summary>
    /// Hold-to-repeat tuning: every tickTime seconds (0.2) the slider moves by speed (0.1, a tenth
    /// of its 0..1 range).
    /// </summary>
    float speed = 0.1f;
    float lastTime;
    float tickTime = 0.2f;

	/// <summary>
	/// Unity Event Functions
	/// </summary>
	void Start()
	{
        UIEventListener.Get(Add).onClick = OnAdd;
        UIEventListener.Get(Sub).onClick = OnSub;
        UIEventListener.Get(Add).onPress = OnAddPress;
        UIEventListener.Get(Sub).onPress = OnSubPress;


        // Clearing first leaves OnSliderChange as the only onChange handler.
        Slider.onChange.Clear();
        Slider.onChange.Add(new EventDelegate(OnSliderChange));
	}

    void Update()
    {
        // Both directions share lastTime. Each step sets Slider.value clamped to 0..1, and the
        // resulting slider change is turned into curLength by OnSliderChange.
        if (mMinusPressFlag && Mathf.Abs(Time.time - lastTime) > tickTime)
        {
            float val = Slider.value - speed;
            Slider.value = (val < 0) ? 0 : val;

            lastTime = Time.time;
        }

        if (mPlusPressFlag && Mathf.Abs(Time.time - lastTime) > tickTime)
        {
            float val = Slider.value + speed;
            Slider.value = (val > 1) ? 1 : val;

            lastTime = Time.time;
        }
    }

    /// <summary>
    /// Recording the press time delays the first repeat by tickTime, e.g. a press at 1.0s first
    /// steps after 1.2s; the single-step click is handled separately by OnSub.
    /// </summary>
    void OnSubPress(GameObject go, bool flag)
    {
        mMinusPressFlag = flag;
        if (mMinusPressFlag)
        {
            lastTime = Time.time;
        }
    }

    void OnAddPress(GameObject go, bool flag)
    {
        mPlusPressFlag = flag;
        if (mPlusPressFlag)
        {
            lastTime = Time.time;
        }
    }


    /// <summary>
    /// Steps up by one and clamps to totalLength: with totalLength 10 and curLength 10 it becomes
    /// 11, then back to 10, giving slider value 1.
    /// </summary>
    void OnAdd(GameObject go)
    {
        sliderParam.curLength++;
        sliderParam.curLength = (sliderParam.curLength <= sliderParam.totalLength) ? sliderParam.curLength : sliderParam.totalLength;
        Slider.value = sliderParam.curLength * 1.0f / sliderParam.totalLength;
    }
    void OnSub(GameObject go)
    {
        // The guard stops the uint from wrapping to its maximum below zero. The result is then
        // raised to minLength, e.g. minLength 1 and curLength 1 stay at 1.
        if (sliderParam.curLength > 0)
            sliderParam.curLength--;
        sliderParam.curLength = (sliderParam.curLength >= sliderParam.minLength) ? sliderParam.curLength : sliderParam.minLength;

        Slider.value = sliderParam.curLength * 1.0f / sliderParam.totalLength;
    }
    void OnSliderChange()
    {
        if (sliderParam != null)
        {
            // The 0.0001 offset absorbs float error before truncation: with totalLength 10, a
            // value stored as 0.29999998 gives 3.00099998 and so 3 instead of 2.
            sliderParam.curLength = (uint)(sliderParam.totalLength * (Slider.value + 0.0001f));

            // Out-of-range results are clamped and the slider is snapped back to match, so
            // OnValueChange always receives the clamped value.
            if (sliderParam.curLength > sliderParam.totalLength)
            {
                sliderParam.curLength = sliderParam.totalLength;
                Slider.value = sliderParam.curLength * 1.0f / sliderParam.totalLength;
            }
            if (sliderParam.curLength < sliderParam.minLength)
            {
                sliderParam.curLength = sliderParam.minLength;
                Slider.value = sliderParam.minLength * 1.0f / sliderParam.totalLength;
            }

            if (sliderParam.OnValueChange != null)
            {
                sliderParam.OnValueChange(sliderParam.curLength);
            }
        }
    }

    /// <summary>
    /// base.OnShow is called without the parameter. If param is not a SliderParam, sliderParam
    /// becomes null and the slider keeps its previous value.
    /// </summary>
    public override void OnShow(object param = null)
    {
        base.OnShow();
        sliderParam = param as SliderCtrl.SliderParam;
        if (sliderParam != null)
        {
            Slider.value = sliderParam.curLength * 1.0f / sliderParam.totalLength;
        }
    }

    public uint GetCurrentValue()
    {
        return sliderParam.curLength;
    }
}
