/*
 * Fades one material's alpha in from zero to the alpha it had when wrapped, read from _TintColor
 * if the material has it, else from _Color. ResetForFadeIn sets the alpha and the clock to zero;
 * UpdateFadeIn then runs each frame until IsFinishForFadeIn is true.
 */
using UnityEngine;

namespace Moba
{
    public partial class EffectPlayer
    {
        /// <summary>
        /// One effect material faded in from transparent to its own alpha over fadeInTime seconds.
        /// </summary>
        public class MaterialInfo
        {
            public Material material;
            public float fadeInTime = 0.5f;

            private string m_colorName;
            private float m_alpha = 1f;
            private float m_time;

            public MaterialInfo(Material mat)
            {
                material = mat;
                if (mat != null)
                {
                    m_colorName = mat.HasProperty("_TintColor") ? "_TintColor" : "_Color";
                    // With a null material the target stays 1 and SetAlpha does nothing.
                    m_alpha = mat.GetColor(m_colorName).a;
                }
            }

            public void ResetForFadeIn()
            {
                m_time = 0f;
                SetAlpha(0f);
            }

            public void UpdateFadeIn()
            {
                m_time += Time.deltaTime;
                // With a target of 0.8 and fadeInTime 0.5, alpha is 0.4 after 0.25 s; the clamp
                // then holds it at 0.8.
                SetAlpha(m_alpha * Mathf.Clamp01(m_time / fadeInTime));
            }

            public bool IsFinishForFadeIn()
            {
                return m_time >= fadeInTime;
            }

            private void SetAlpha(float a)
            {
                if (material == null)
                    return;
                Color c = material.GetColor(m_colorName);
                c.a = a;
                material.SetColor(m_colorName, c);
            }
        }
    }
}
