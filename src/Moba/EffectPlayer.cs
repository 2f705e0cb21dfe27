using UnityEngine;

namespace Moba
{
    /// <summary>
    /// Plays one pooled effect and holds its animations, particles and effect materials.
    /// isFadeOut effects keep playing for a moment after they are recycled; isInUseCut effects
    /// count against the pool's in-use limit.
    /// </summary>
    public partial class EffectPlayer : MonoBehaviour
    {
        public bool isInUseCut;
        public bool isFadeOut;
        public Animation[] childAnim;
        public ParticleSystem[] particleSys;
        public EffectMaterialScript[] effMats;

        void Awake()
        {
            childAnim = GetComponentsInChildren<Animation>(true);
            particleSys = GetComponentsInChildren<ParticleSystem>(true);
            effMats = GetComponentsInChildren<EffectMaterialScript>(true);
        }

        /// <summary>
        /// Stops the particles of an effect that does not fade; a fading one plays on until the pool
        /// lets it go.
        /// </summary>
        public void OnRecyle()
        {
            if (isFadeOut || particleSys == null)
            {
                return;
            }
            for (int i = 0; i < particleSys.Length; i++)
            {
                particleSys[i].Stop();
            }
        }
    }
}
