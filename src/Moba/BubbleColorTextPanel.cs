/*
 * A floating bubble with coloured gradient text that adds itself to a shared BattleTips list while
 * it exists. Callers set the background and the text, then call Show, which plays scale and fade
 * tweens and destroys the object when the fade ends. Show turns off the position tween so that
 * Hide can start it later, and the end of that tween also destroys the bubble.
 */
using UnityEngine;

namespace Moba
{
    public class BubbleColorTextPanel : MonoBehaviour
    {
        public UISprite leftbg;
        public UISprite rightbg;
        public UILabel itemText;

        void Awake()
        {
            // If the list is null nothing is tracked. Awake and OnDestroy run the same check, so
            // every add is matched by a remove.
            if (null != BattleTips.colorTextTipsList)
            {
                BattleTips.colorTextTipsList.Add(this);
            }
        }

        void OnDestroy()
        {
            if (null != BattleTips.colorTextTipsList)
            {
                BattleTips.colorTextTipsList.Remove(this);
            }
        }

        public void UpdateBG(string bgtex)
        {
            if (leftbg != null)
                leftbg.spriteName = bgtex;
            if (rightbg != null)
                rightbg.spriteName = bgtex;
        }

        public void UpdateLog(string log, Color color1, Color color2, Color outline)
        {
            if (itemText != null)
            {
                itemText.text = log;
                itemText.gradientTop = color1;
                itemText.gradientBottom = color2;
                itemText.effectColor = outline;
            }
        }

        public void Show()
        {
            TweenScale scale = gameObject.GetComponent<TweenScale>();
            if (scale != null)
            {
                scale.ResetToBeginning();
                scale.PlayForward();
            }

            TweenAlpha alpha = gameObject.GetComponent<TweenAlpha>();
            if (alpha != null)
            {
                // This finish callback is what ends the bubble's life once the fade completes.
                EventDelegate.Add(alpha.onFinished, AlphaTweenClipStop);

                alpha.ResetToBeginning();
                alpha.PlayForward();
            }

            TweenPosition position = gameObject.GetComponent<TweenPosition>();
            if (position != null)
            {
                // A disabled position tween marks the bubble as still showing. Hide starts the
                // tween only while it is disabled, so calling Hide a second time has no effect.
                position.enabled = false;
            }
        }

        public void Hide()
        {
            TweenPosition tweenPosition = gameObject.GetComponent<TweenPosition>();
            if (tweenPosition != null && !tweenPosition.enabled)
            {
                EventDelegate.Add(tweenPosition.onFinished, AlphaTweenClipStop);
                tweenPosition.ResetToBeginning();
                tweenPosition.PlayForward();
            }
        }
        private void AlphaTweenClipStop()
        {
            // DestroyImmediate also triggers OnDestroy, which takes this bubble out of the shared
            // list.
            Object.DestroyImmediate(gameObject);
        }
    }
}
