/*
 * Speaker on/off toggle for voice chat: a click asks the voice manager to open or close the
 * speaker, and the speaker-change and join-room events from Messenger update the grey disabled
 * sprite. It hides itself when the voice mode switch is off or when joining the room fails.
 */
using UnityEngine;
using JALBEREN;

public class VoiceToggleButton : MonoBehaviour
{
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
    /// Static and reset to false in every Awake, so each new instance clears the value for all
    /// readers of IsFakeOpenSpeaker.
    /// </summary>
    private static bool s_IsFakeOpenSpeaker = false;
    public static bool IsFakeOpenSpeaker { get { return s_IsFakeOpenSpeaker; } }

    void Awake()
    {
        s_IsFakeOpenSpeaker = false;

        UIEventListener.Get(this.gameObject).onClick = OnBtnClick;

        Messenger.AddListener("UI_Voice_SpakerChange", OnVoiceSpeakerChange);
        Messenger.AddListener("UI_Voice_JoinRoomFinish", OnVoiceJoinRoomFinished);
    }

    // Use this for initialization
    void Start ()
    {
        if (!CoreEntry.voiceManager.VOICE_MODE_SWITCH)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
            OnVoiceSpeakerChange();
        }
    }

    void OnDestroy()
    {
        Messenger.RemoveListener("UI_Voice_SpakerChange", OnVoiceSpeakerChange);
        Messenger.RemoveListener("UI_Voice_JoinRoomFinish", OnVoiceJoinRoomFinished);
    }

    void OnBtnClick(GameObject go)
    {
        // 不在房间中提示退出游戏重新开启语音模块
        if (!CoreEntry.voiceManager.IsInVoiceRoom)
        {
            TipsMgr.ShowSysTips(CoreEntry.dataMgr.GetString(11381), null, string.Empty, 1.5f);
            return;
        }

        // The icon is not changed here; OnVoiceSpeakerChange updates it when the speaker-change
        // message arrives.
        if (CoreEntry.voiceManager.IsOpenSpeaker)
        {
            CoreEntry.voiceManager.CloseSpeaker();
        }
        else
        {
            CoreEntry.voiceManager.OpenSpeaker();
        }
    }

    void OnVoiceSpeakerChange()
    {
        // The grey sprite is hidden only when the player is in a room with the speaker open, and
        // shown in every other case.
        if (CoreEntry.voiceManager.IsInVoiceRoom && CoreEntry.voiceManager.IsOpenSpeaker)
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
        }
    }

    /// <summary>
    /// 加入语音房间完成
    /// </summary>
    private void OnVoiceJoinRoomFinished()
    {
        //加入语音房间失败
        if (!CoreEntry.voiceManager.IsInVoiceRoom)
        {
            this.gameObject.SetActive(false);
        }
        //加入语音房间成功
        else
        {
            this.gameObject.SetActive(true);
            OnVoiceSpeakerChange();
        }
    }
}
