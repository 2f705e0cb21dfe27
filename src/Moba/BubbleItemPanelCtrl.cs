/*
 * A plain text bubble that stays in a shared BattleTips list for as long as it exists, provided
 * that list is not null. Show replays the scale and fade tweens from their start. When the fade
 * finishes, the object destroys itself, which runs OnDestroy and removes it from the list.
 */
using UnityEngine;

namespace Moba
{
    public class BubbleItemPanelCtrl : MonoBehaviour
    {
        public UILabel itemText;

        public void Awake()
        {
            if (null != BattleTips.itemTipsList)
            {
                BattleTips.itemTipsList.Add(this);
            }
        }

        public void OnDestroy()
        {
            if (null != BattleTips.itemTipsList)
            {
                BattleTips.itemTipsList.Remove(this);
            }
        }

        public void UpdateLog(string log)
        {
            if (itemText != null)
            {
                itemText.text = log;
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

            // With no fade tween attached, nothing schedules destruction, so the bubble stays
            // until something else destroys it.
            TweenAlpha alpha = gameObject.GetComponent<TweenAlpha>();
            if (alpha != null)
            {
                EventDelegate.Add(alpha.onFinished, AlphaTweenClipStop);

                alpha.ResetToBeginning();
                alpha.PlayForward();
            }
        }
        private void AlphaTweenClipStop()
        {
            Object.DestroyImmediate(gameObject);
        }
    }
}
