/*
 * Quick-chat wheel on a button: pressing opens the expanded panel, dragging turns a pointer toward
 * the drag direction, and releasing closes the panel at the end of that frame. The FastChatItem
 * the drag is dropped on does the sending.
 */
using JALBEREN;
using UnityEngine;

namespace Moba
{
    public class FastChat : MonoBehaviour
    {
        public GameObject expand;
        public GameObject chatBtn;
        public GameObject point;
        public FastChatItem[] items;
        private Transform cacheTrans;

        private void Awake()
        {
            UIEventListener.Get(chatBtn).onPress += OnPress;
            UIEventListener.Get(chatBtn).onDrag += OnDrag;
            cacheTrans = chatBtn.transform;
        }

        void OnPress(GameObject go, bool state)
        {
            if (state) // 按下
            {
                if (expand != null)
                {
                    expand.SetActive(true);
                }
            }
            else // 松手
            {
                StartCoroutine(Collapse());
            }
        }

        /// <summary>
        /// Deactivation waits for the end of the frame, so the expanded items stay active for any
        /// drop handling in the frame of release.
        /// </summary>
        System.Collections.IEnumerator Collapse()
        {
            yield return new WaitForEndOfFrame();

            if (expand != null)
            {
                expand.SetActive(false);
            }
        }

        /// <summary>
        /// The pointer angle comes from the total drag since the press, measured from up, or from
        /// left in the left-module layout. For example, dragging straight right in the default
        /// layout turns the pointer 90 degrees clockwise. The layout falls back to InitUIMode when
        /// settings are unavailable.
        /// </summary>
        void OnDrag(GameObject go, Vector2 delta)
        {
            SystemSetingsConstant.GamePlayUILayout curMode = SystemSetingsConstant.InitUIMode;
            SystemSetingsData data = SystemSetingsDataCache.GetSystemSetingsData();
            if (data != null)
            {
                curMode = data.UIMode;
            }
            Vector3 baseDir = Vector3.up;
            if (curMode == SystemSetingsConstant.GamePlayUILayout.LeftModuleLayout)
            {
                baseDir = Vector3.left;
            }
            Vector2 touchDir = UICamera.currentTouch.totalDelta.normalized;
            Vector3 rotDir = new Vector3(touchDir.x, touchDir.y, 0);
            Quaternion quaternion = Quaternion.FromToRotation(baseDir, rotDir);
            Vector3 eulerAngles = quaternion.eulerAngles;
            point.transform.localRotation = quaternion;
        }
        public void Show()
        {
            this.gameObject.SetActive(true);
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }
    }
}
