/*
 * Shows a quick-chat signal icon on a bubble for a given time, then hides it; each Show call
 * replaces the sprite and restarts the timer.
 */
using UnityEngine;
using Moba;

public class FastChatBubble : MonoBehaviour
{
    public GameObject bubble;
    public UISprite icon;
    bool mShow;
    float mHideTime;

    public void Init()
    {
        this.Hide();
    }

    void Show()
    {
        if (bubble != null)
        {
            bubble.SetActive(true);
        }
        mShow = true;
    }

    public void Show(int signalType, float delayTime)
    {
        
        if (icon != null)
        {
            icon.spriteName = FastChatSignalTable.QuerySignalSpriteName(signalType);
        }

        // Deadline in scaled game time; for example, a delay of 2 at Time.time 10 hides the bubble
        // on the first frame at or after 12.
        mHideTime = Time.time + delayTime;

        Show();
    }

    void Hide()
    {
        if (bubble != null)
        {
            bubble.SetActive(false);
        }

        mShow = false;
    }

    void Update()
    {
        if (mShow && Time.time >= mHideTime)
        {
            Hide();
        }
    }

}
