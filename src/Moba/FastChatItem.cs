/*
 * One wedge of the quick-chat wheel. Dragging over it highlights it and enlarges its label by 1.2,
 * dragging out restores both, and dropping on it sends its signal id.
 */
using UnityEngine;
using JALBEREN;

namespace Moba
{
    public class FastChatItem : MonoBehaviour
    {
        public int id;

        public UISprite highlight;
        public GameObject name;
        private Vector3 scale = new Vector3(1.2f, 1.2f, 1.2f);
        void Awake()
        {
            if (highlight != null)
            {
                highlight.enabled = false;
            }
        }

        public void OnDragOver(GameObject go)
        {
            if (highlight != null)
            {
                highlight.enabled = true;
            }
            name.transform.localScale = scale;
        }

        public void OnDragOut(GameObject go)
        {
            if (highlight != null)
            {
                highlight.enabled = false;
            }
            name.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Accepts any type.
        /// </summary>
        public bool CheckTypeValid(int type)
        {
            return true;
        }

        public void OnDrop(GameObject go)
        {
            // Ids of 0 or less send nothing.
            if (go != null && id > 0)
            {
                FastChatSender.SendSignal(id);
            }
        }
    }
}
