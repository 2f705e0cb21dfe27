/*
 * Plays a panel whose number counts up from a before value to an after value. OnShow checks the
 * info and starts OnEnter, which waits startDelay and plays the enter tweens; when the scale tween
 * ends it calls OnStart. OnStart runs UpdateValNew, which raises the label each frame while a
 * sound plays. OnFinished then starts OnExit, which shows the gain, plays the exit tweens and
 * disables the interface when the exit scale tween ends. Hiding stops every pending coroutine.
 */
using UnityEngine;
using System;
using System.Collections;

public class FightingUpCtrl : BaseUI
{
    public UILabel label;
    public GameObject enter;
    public GameObject exit;

    public GameObject enterFx;
    public GameObject exitFx;
    public GameObject exitLabelFx;

    public float startDelay = 0.0f;
    private FightingUpInfo info;
    private float nowVal;
    private uint startVal;
    private uint destVal;

	//自定义改变数值的时间
	public float MinChgTime = 0.3f;
	public float MaxChgTime = 2.0f;

    private float chgInterval = 0.05f;
    private bool start;
    private bool finished;

    public float finishDelay = 0.4f;
    
    void Awake()
    {
    }

    public override void OnShow(object param = null)
    {
        base.OnShow(param);

        InitParams((FightingUpInfo)param);
        // With no gain to show, the panel is destroyed right away instead of playing the count.
        if (info.afterVal <= info.beforeVal)
        {
            JALBEREN.CoreEntry.uiMgr.DestroyInterface("FightingCapacity");
            return;
        }

        label.text = startVal.ToString();
        start = false;
        finished = false;
        if (info.type == FightingUpType.Skill_Level_Up ||
           info.type == FightingUpType.Arm_Level_Up_One_Key) //技能和装备升级是使用队列播放，需要多延时一些，让下一个面板再播放
        {
            startDelay = 1.0f;
        }

        this.StartCoroutine(OnEnter());
    }

    public override void OnHide(bool isDestroy = false)
    {
        // Stopping coroutines here keeps a delayed OnEnter or OnExit from driving tweens after the
        // panel is hidden.
        this.StopAllCoroutines();
        base.OnHide(isDestroy);
    }


    void OnDestroy()
    {
        // Stops the counting sound in case the panel is destroyed partway through a count.
        if(null != AudioManager.Inst())
        {
            AudioManager.Inst().Stop("AudioEvent/General/Gundong");
        }
    }

    private void InitParams(FightingUpInfo param)
    {
        // chgInterval is the seconds spent per unit of increase, so the whole count lasts
        // chgInterval times the gain.
        info = param;
        nowVal = info.beforeVal;

        startVal = info.beforeVal;
        destVal = info.afterVal;

        //修改数值改变的时间
        if (chgInterval * (destVal - startVal) < MinChgTime)
        {
            // A short count is stretched. With the initial 0.05, going from 100 to 104 takes 0.05
            // * 4 = 0.2 s, which is under 0.3, so the interval becomes 0.3 / 4 = 0.075 s per unit.
            chgInterval = MinChgTime / (float) (destVal - startVal);
        }
        else if (chgInterval * (destVal - startVal) > MaxChgTime)
        {
            // A long count is compressed. Going from 100 to 200 takes 0.05 * 100 = 5 s, which is
            // over 2, so the interval becomes 2 / 100 = 0.02 s and the count ends in 2 s.
            chgInterval = MaxChgTime / (float)(destVal - startVal);
        }

        LOGHelper.Log(new object[] { "Set StartVal:", startVal, ", DestVal:", destVal, ", ChgInterval:", chgInterval.ToString() });
    }

    private IEnumerator OnEnter()
    {
        LOGHelper.Log("[FightingUpCtrl] OnEnter");
        yield return new WaitForSeconds(startDelay);

        LOGHelper.Log(new object[] { "[FightingUpCtrl] WaitForSeconds ", startDelay });
        TweenAlpha alpha = enter.GetComponentInChildren<TweenAlpha>();
        TweenScale scale = enter.GetComponentInChildren<TweenScale>();
        if (alpha != null)
        {
            alpha.ResetToBeginning();
            alpha.PlayForward();
            LOGHelper.Log("[FightingUpCtrl] Play TweenAlpha");
        }

        if (scale != null)
        {
            // onFinished is cleared before and after the reset so only OnStart stays attached.
            // Without a TweenScale under enter, OnStart is never called and the count never
            // starts.
            scale.onFinished.Clear();
            scale.ResetToBeginning();
            scale.onFinished.Clear();
            scale.SetOnFinished(OnStart);
            scale.PlayForward();
            LOGHelper.Log("Call Scale OnFinished");
        }

        if (enterFx != null)
        {
            enterFx.SetActive(true);
        }
    }

    private void OnStart()
    {
        start = true;
        LOGHelper.Log(new object[] { "[FightingUpCtrl] OnStart At:", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") });

        this.StartCoroutine(UpdateValNew());
    }
    private IEnumerator UpdateValNew()
    {
        LOGHelper.Log("[FightingUpCtrl] UpdateValNew ");
        // Stopping first keeps an earlier play of the same sound from overlapping the new one.
        if (null != AudioManager.Inst())
        {
            AudioManager.Inst().Stop("AudioEvent/General/Gundong");
        }
        AudioManager.PlayOneShot("AudioEvent/General/Gundong");

        while (nowVal < destVal)
        {
            LOGHelper.Log(new object[] { "[FightingUpCtrl] UpdateValNew NowVal: ", nowVal, " DestVal: ", destVal });
            // Each frame adds deltaTime / chgInterval units; at 0.02 s per unit and a 1/60 s frame
            // that is about 0.83 units. The clamp makes the loop stop exactly at destVal.
            nowVal += (Time.deltaTime / chgInterval);
            if (nowVal >= destVal)
            {
                nowVal = destVal;
            }
            // The float is truncated to a whole number for display.
            label.text = ((uint)nowVal).ToString();
            yield return null;
        }
        OnFinished();
        
        if (null != AudioManager.Inst())
        {
            AudioManager.Inst().Stop("AudioEvent/General/Gundong");
        }
    }

    private void OnFinished()
    {
        LOGHelper.Log(new object[] { "Finished At: ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") });

        this.StartCoroutine(OnExit());
    }

    private IEnumerator OnExit()
    {
        UILabel label = exitLabelFx.GetComponent<UILabel>();
        // Shows the total gain, for example +100 for a count from 100 to 200.
        label.text = "+" + ((uint)(destVal - startVal)).ToString();
        exitLabelFx.SetActive(true);
        yield return new WaitForSeconds(finishDelay);

        TweenAlpha alpha = exit.GetComponentInChildren<TweenAlpha>();
        TweenScale scale = exit.GetComponentInChildren<TweenScale>();
        if (alpha != null)
        {
            alpha.ResetToBeginning();
            alpha.PlayForward();
        }
        if (scale != null)
        {
            scale.ResetToBeginning();
            scale.PlayForward();
            // OnExitFinished is added to the tween's onFinished list and is what closes the panel.
            // Without a TweenScale under exit, the panel stays open.
            EventDelegate.Add(scale.onFinished, OnExitFinished);
        }

        if (exitFx != null)
        {
            exitFx.SetActive(true);
        }
    }

    private void OnExitFinished()
    {
        JALBEREN.CoreEntry.uiMgr.DisableInterface("FightingCapacity", false);
    }
}
