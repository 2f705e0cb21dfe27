/*
 * Returns an effect to its MiniMapResPool after m_fDuration seconds of frame time. DestroyFx frees
 * the object once and clears resPool, so later calls do nothing until a pool assigns it again.
 * Reset clears the timer for reuse.
 */
using UnityEngine;

namespace Moba
{
    public class AutoFreeRes : MonoBehaviour
    {
        private Transform trans;

        public MiniMapResPool resPool;

        private Transform[] tranComs;

        private float m_time = 0.0f;

        public float m_fDuration = 2.0f;

        void Awake()
        {
        }

        // Use this for initialization
        void Start()
        {
            trans = gameObject.transform;
        }

        // Update is called once per frame
        void Update()
        {
            if (!IsAliveAnimation())
            {
                DestroyFx();
            }
        }

        void OnDestroy()
        {
        }

        void OnForceDestroyFx()
        {
            DestroyFx();
        }

        void DestroyFx()
        {
            if (resPool != null)
            {
                resPool.FreeRes(gameObject);
                resPool = null;
            }
        }

        private bool IsAliveAnimation()
        {
            // Zero duration turns the timeout off.
            if (m_fDuration == 0.0f)
                return true;

            m_time += Time.deltaTime;

            // Unlike the UI effect timers, this comparison is inclusive: with 2.0 the effect is
            // freed on the frame the total reaches 2.0.
            if (m_time >= m_fDuration)
            {
                return false;
            }

            return true;
        }

        public void Reset()
        {
            m_time = 0.0f;
        }
    }

}
