using UnityEngine;

namespace Moba
{
    /// <summary>
    /// Plays one pooled effect. isFadeOut effects keep playing for a moment after they are
    /// recycled; isInUseCut effects count against the pool's in-use limit.
    /// </summary>
    public class EffectPlayer : MonoBehaviour
    {
        public bool isInUseCut;
        public bool isFadeOut;

        public void OnRecyle()
        {
        }
    }
}
