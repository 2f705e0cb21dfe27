/*
 * Counts frame time while the object is active and, once it exceeds delayTime, passes the object
 * to UIEffectManager.Push, which parks or destroys it.
 */
using UnityEngine;

namespace Assets.Script.SystemUI.UIEffect
{
    public class UIEffectDelayRecycle : MonoBehaviour
    {
        [Tooltip("延时设置对象回收时间")]
        public float delayTime;
        private float _passTime = 0;

        public void OnEnable()
        {
            // Restarting the count on each enable gives a pooled instance the full delay again
            // after Get reactivates it.
            _passTime = 0;
        }
        // Update is called once per frame
        public void Update()
        {
            if (_passTime > delayTime)
            {
                _passTime = 0;
                GameObject gameObj = this.gameObject;
                UIEffectManager.Instance.Push(ref gameObj);
            }
            else { _passTime += Time.deltaTime; }
        }
    }
}
