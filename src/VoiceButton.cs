/*
 * Voice chat button whose icons follow voice manager state that arrives as Messenger broadcasts;
 * the state, speaker and join-room events restyle it and may show a one-time tip. A click checks
 * room membership, microphone access, speaker state and leader status in that order, then toggles
 * the call through the voice manager. The button hides itself when the voice mode switch is off or
 * when joining the room fails. Each state's tip appears at most once per device, tracked by
 * PlayerPrefs flags, and Update hides a visible tip after three seconds.
 */
using Apollo;
using UnityEngine;
using JALBEREN;

public class VoiceButton : MonoBehaviour
{
    /// <summary>
    /// 延时关闭正在通话的视觉效果无效时间（表示不在延时关闭时间内）
    /// </summary>
    private const float delayTimeCloseEffectInvalid = -1f;

    /// <summary>
    /// 图标
    /// </summary>
    [Tooltip("图标")]
    public UISprite SpriteIcon;
    /// <summary>
    /// 关闭图标
    /// </summary>
    [Tooltip("关闭图标")]
    public UISprite SpriteDisable;
    /// <summary>
    /// 图标的状态是否需要互斥
    /// </summary>
    [Tooltip("图标的状态是否需要互斥")]
    public bool IsSpriteMutual;
    /// <summary>
    /// 开关的CD等待
    /// </summary>
    [Tooltip("开关的CD等待")]
    public UISprite SpriteToggleCD;
    /// <summary>
    /// CD文本
    /// </summary>
    [Tooltip("CD文本")]
    public UILabel LabelCooldown;
    /// <summary>
    /// 通话中特效
    /// </summary>
    [Tooltip("通话中特效")]
    public GameObject EffectCallingPrefab;
    /// <summary>
    /// 语音功能提示文本
    /// </summary>
    [Tooltip("语音功能提示文本")]
    public UILabel LabelVoiceTips;
    /// <summary>
    /// 语音功能提示
    /// </summary>
    [Tooltip("语音功能提示")]
    public GameObject goVoiceTips;

    private GameObject mCallingEffect = null;

    /// <summary>
    /// Press tracking for OnBtnPress: isPress mirrors the current press state and startPressTime
    /// records when the press began.
    /// </summary>
    private bool isPress = false;
    private float startPressTime = 0.0f;
    private float startUseTime = 0.0f;

    /// <summary>
    /// Set when a tip is shown; Update clears it and hides the tip once more than 3 seconds have
    /// passed since startTipsTime.
    /// </summary>
    private bool isShowTips = false;
    private float startTipsTime = 0.0f;

    /// <summary>
    /// 延时关闭正在通话的视觉效果时间 (-1表示不在延时时间内)
    /// </summary>
    private float m_delayTimeCloseEffect = delayTimeCloseEffectInvalid;

    void Awake()
    {
        UIEventListener.Get(this.gameObject).onClick = OnBtnClick;

        // Listeners are added in Awake and removed in OnDestroy, so they stay registered while the
        // object is inactive.
        Messenger.AddListener<uint, bool>("UI_Voice_StateChange", OnVoiceCallingChange);
        Messenger.AddListener("UI_Voice_SpakerChange", OnVoiceSpeakerChange);
        Messenger.AddListener("UI_Voice_JoinRoomFinish", OnVoiceJoinRoomFinished);
        if (goVoiceTips)
        {
            goVoiceTips.SetActive(false);
        }
        if (LabelVoiceTips)
        {
            LabelVoiceTips.text = string.Empty;
        }
    }

    void Start()
    {
        // When the voice mode switch is off the button stays hidden; otherwise the icons are
        // synced to the current state as if the events had just fired.
        if (!CoreEntry.voiceManager.VOICE_MODE_SWITCH)
        {
            LOGHelper.Log("不能开启语音功能");
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);

            OnVoiceSpeakerChange();

            OnVoiceCallingChange(0, false);

            if (SpriteToggleCD)
            {
                SpriteToggleCD.fillAmount = 0f;
            }
            if (LabelCooldown)
            {
                LabelCooldown.text = string.Empty;
            }
        }
    }

    void Update()
    {
        // The startTipsTime > 0 check skips a tip time that was never set; for example, a tip
        // shown at time 10 closes on the first frame after time 13.
        if (isShowTips && startTipsTime > 0f && Time.time - startTipsTime > 3f)
        {
            isShowTips = false;
            CloseVoiceTips();
        }
    }

    void OnDestroy()
    {
        if (IsInvoking("CloseVoiceTips"))
            CancelInvoke("CloseVoiceTips");
        if(goVoiceTips != null)
        {
            goVoiceTips.SetActive(false);
        }

        Messenger.RemoveListener<uint, bool>("UI_Voice_StateChange", OnVoiceCallingChange);
        Messenger.RemoveListener("UI_Voice_SpakerChange", OnVoiceSpeakerChange);
        Messenger.RemoveListener("UI_Voice_JoinRoomFinish", OnVoiceJoinRoomFinished);
    }

    void OnBtnPress(GameObject go, bool press)
    {
        isPress = press;

        if (SpriteToggleCD)
        {
            SpriteToggleCD.fillAmount = 0f;
        }

        // A press records its start time. A release within 1 second counts as a tap and runs the
        // same checks as a click, starting voice only if every check passes; a longer hold does
        // nothing on release.
        if (isPress)
        {
            startPressTime = Time.time;
        }
        else if (Time.time - startPressTime < 1.0f)
        {
            if (!CoreEntry.voiceManager.IsInVoiceRoom)
            {
                TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11381), null, string.Empty, 1.5f);
            }
            else if (!CoreEntry.voiceManager.IsOpenSpeaker)
            {
                TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11382), null, string.Empty, 1.5f);
            }
            else if (CoreEntry.voiceManager.IsCalling)
            {
                TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11383), null, string.Empty, 1.5f);
            }
            else if (!CoreEntry.voiceManager.IsLeader)
            {
                TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11384), null, string.Empty, 1.5f);
            }
            else
            {
                CoreEntry.voiceManager.StartVoice();
            }
        }
    }

    void OnBtnClick(GameObject go)
    {
        // 不在房间中提示退出游戏重新开启语音模块
        if (!CoreEntry.voiceManager.IsInVoiceRoom)
        {
            TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11381), null, string.Empty, 1.5f);
            return;
        }

        //语音切换前检查权限
        ApolloVoiceErr check = CoreEntry.voiceManager.TestMic();
        // On a permission error, nothing more is shown here because the voice component shows its
        // own prompt; any other error shows a prompt tip.
        if (check == ApolloVoiceErr.APOLLO_VOICE_PERMISSION_MIC)
        {
            LOGHelper.Log("[VoiceButton:OnBtnClick]没有权限 语音组件会弹提示");
            return;
        }
        else if (check != ApolloVoiceErr.APOLLO_VOICE_NOERROR)
        {
            LOGHelper.Log("[VoiceButton:OnBtnClick]不支持录音，不能打开麦克风录音");
            Moba.UIGlobalMethods.ShowPromptTips(1603);
            return;
        }

        // 不在房间中提示退出游戏重新开启语音模块
        if (!CoreEntry.voiceManager.IsInVoiceRoom)
        {
            TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11381), null, string.Empty, 1.5f);
            return;
        }
        // 没有打开扬声器，不能语音
        else if (!CoreEntry.voiceManager.IsOpenSpeaker)
        {
            TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11382), null, string.Empty, 1.5f);
            return;
        }
        //不是队长
        else if (!CoreEntry.voiceManager.IsLeader)
        {
            TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11384), null, string.Empty, 1.5f);
            return;
        }
        else
        {
            // With all checks passed, the click toggles the call: an active call is ended,
            // otherwise a new one is started.
            if (CoreEntry.voiceManager.IsCalling)
            {
                CoreEntry.voiceManager.EndVoice();
            }
            else
            {
                CoreEntry.voiceManager.StartVoice();
            }
        }
    }

    void OnVoiceCallingChange(uint memberID, bool state)
    {
        // The grey disabled sprite is hidden only while the player is in a room and calling; in
        // every other case it is shown and any pending delayed effect close is cancelled.
        if (CoreEntry.voiceManager.IsInVoiceRoom && CoreEntry.voiceManager.IsCalling)
        {
            //打开声音状态灰色图标隐藏
            if (SpriteDisable)
            {
                SpriteDisable.alpha = 0.0f;
            }
        }
        else
        {
            //关闭声音状态灰色图标显示
            if (SpriteDisable)
            {
                SpriteDisable.alpha = 1.0f;
            }
            //在正在通话的特效变化的时候取消延时关闭
            m_delayTimeCloseEffect = delayTimeCloseEffectInvalid;
        }

        CheckAndShowVoiceTips();
    }

    void OnVoiceSpeakerChange()
    {
        // The normal icon fades with the speaker state only when IsSpriteMutual is set; otherwise
        // it is left alone.
        if (CoreEntry.voiceManager.IsInVoiceRoom && CoreEntry.voiceManager.IsOpenSpeaker)
        {
            //打开声音状态正常图标显示
            if (IsSpriteMutual && SpriteIcon)
            {
                SpriteIcon.alpha = 1.0f;
            }
        }
        else
        {
            //打开声音状态正常图标隐藏
            if (IsSpriteMutual && SpriteIcon)
            {
                SpriteIcon.alpha = 0.0f;
            }
        }

        CheckAndShowVoiceTips();
    }

    /// <summary>
    /// 加入语音房间完成
    /// </summary>
    private void OnVoiceJoinRoomFinished()
    {
        LOGHelper.Log("OnVoiceJoinRoomFinished----加入语音房间完成");
        //加入语音房间失败
        if (!CoreEntry.voiceManager.IsInVoiceRoom)
        {
            LOGHelper.Log("加入语音房间失败");
            this.gameObject.SetActive(false);
        }
        //加入语音房间成功
        else
        {
            LOGHelper.Log("加入语音房间成功");
            this.gameObject.SetActive(true);

            OnVoiceSpeakerChange();
            OnVoiceCallingChange(0, false);

            if (SpriteToggleCD)
            {
                SpriteToggleCD.fillAmount = 0f;
            }
            if (LabelCooldown)
            {
                LabelCooldown.text = string.Empty;
            }
        }
    }

    private void CheckAndShowVoiceTips()
    {
        if (LabelVoiceTips == null || goVoiceTips == null)
        {
            return;
        }

        // Any scheduled CloseVoiceTips call is cancelled before a new tip can be shown.
        if (IsInvoking("CloseVoiceTips"))
            CancelInvoke("CloseVoiceTips");

        // Three state combinations each have their own tip text and PlayerPrefs key. The key is
        // set to 1 and saved before the tip is shown, so each tip appears once per device. A
        // closed speaker during a call matches none of them and shows nothing.
        if (CoreEntry.voiceManager.IsOpenSpeaker && CoreEntry.voiceManager.IsCalling)
        {
            if (PlayerPrefs.GetInt("VoiceTips1401", 0) == 0)
            {
                PlayerPrefs.SetInt("VoiceTips1401", 1);
                PlayerPrefs.Save();

                if (LabelVoiceTips)
                    LabelVoiceTips.text = CoreEntry.dataMgr.GetString(11401);
                if (goVoiceTips)
                    goVoiceTips.SetActive(true);

                isShowTips = true;
                startTipsTime = Time.time;
            }
        }
        else if (CoreEntry.voiceManager.IsOpenSpeaker && !CoreEntry.voiceManager.IsCalling)
        {
            if (PlayerPrefs.GetInt("VoiceTips1402", 0) == 0)
            {
                PlayerPrefs.SetInt("VoiceTips1402", 1);
                PlayerPrefs.Save();

                if (LabelVoiceTips)
                    LabelVoiceTips.text = CoreEntry.dataMgr.GetString(11402);
                if (goVoiceTips)
                    goVoiceTips.SetActive(true);

                isShowTips = true;
                startTipsTime = Time.time;
            }
        }
        else if (!CoreEntry.voiceManager.IsOpenSpeaker && !CoreEntry.voiceManager.IsCalling)
        {
            if (PlayerPrefs.GetInt("VoiceTips1403", 0) == 0)
            {
                PlayerPrefs.SetInt("VoiceTips1403", 1);
                PlayerPrefs.Save();

                if (LabelVoiceTips)
                    LabelVoiceTips.text = CoreEntry.dataMgr.GetString(11403);
                if (goVoiceTips)
                    goVoiceTips.SetActive(true);

                isShowTips = true;
                startTipsTime = Time.time;
            }
        }
    }

    /// <summary>
    /// Hides only the tip object; the label text is kept.
    /// </summary>
    private void CloseVoiceTips()
    {
        if(goVoiceTips)
        {
            goVoiceTips.SetActive(false);
        }
    }
}
