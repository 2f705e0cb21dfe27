/*
 * After OnBlurMsg, broadcasts UI_StartBlur once per frame for a burst of frames.
 */
using UnityEngine;

public class UIBlurCtrl : MonoBehaviour
{
    bool startBlur = false;
    int currCount = 0;

    public int MaxCount = 10;

    void Awake()
    {
    }

	void Start ()
	{
	}

    void Update()
    {
        // With MaxCount 10 the event fires for currCount 0 through 10, which is 11 frames, then
        // the counter resets and the burst stops.
        if (startBlur && currCount <= MaxCount)
        {
            Messenger.Broadcast("UI_StartBlur");
			currCount ++;
            if (currCount > MaxCount)
            {
                startBlur = false;
                currCount = 0;
            }
        }
    }

    void OnDestroy()
    {
    }


    void OnBlurMsg()
    {
        startBlur = true;
        currCount = 0;
    }
}
