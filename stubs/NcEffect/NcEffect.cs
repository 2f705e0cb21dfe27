// Stand-in for the effect library's behaviours (NcEffectBehaviour, NcEffectAniBehaviour and its curve,
// uv and sprite animations) and NsEffectManager. An animation's time runs with the frames unless paused;
// a reset or replay starts it from the beginning. Nothing is drawn.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
    protected bool m_bPaused = false;
    public virtual void SetPaused(bool bPause) { m_bPaused = bPause; }

    // Called by NsEffectManager when the effect is played again.
    public virtual void OnResetReplayStage(bool bClearOldParticle) { }
}

public class NcEffectAniBehaviour : NcEffectBehaviour
{
    public float m_fDelayTime = 0f;
    public float m_fDurationTime = 1f;
    public bool m_bLoop = false;

    protected float m_fElapsedTime = 0f;
    protected bool m_bAnimationPaused = false;

    // Time into the animation proper, after its delay; -1 while still delayed.
    public float GetAnimationTime()
    {
        float t = m_fElapsedTime - m_fDelayTime;
        if (t < 0f) return -1f;
        if (m_bLoop && m_fDurationTime > 0f) return t % m_fDurationTime;
        return Mathf.Min(t, m_fDurationTime);
    }

    public bool IsEndAnimation() { return !m_bLoop && m_fElapsedTime >= m_fDelayTime + m_fDurationTime; }

    public virtual void ResetAnimation()
    {
        m_fElapsedTime = 0f;
        m_bAnimationPaused = false;
        enabled = true;
        OnAnimate(0f);
    }

    public virtual void PauseAnimation() { m_bAnimationPaused = true; }
    public virtual void ResumeAnimation() { m_bAnimationPaused = false; }
    public bool IsAnimationPaused() { return m_bAnimationPaused; }

    public override void OnResetReplayStage(bool bClearOldParticle) { ResetAnimation(); }

    protected virtual void Update()
    {
        if (m_bPaused || m_bAnimationPaused || IsEndAnimation()) return;
        m_fElapsedTime += Time.deltaTime;
        float t = GetAnimationTime();
        if (t >= 0f) OnAnimate(m_fDurationTime > 0f ? t / m_fDurationTime : 1f);
    }

    // Poses the effect at a 0-1 point of the animation.
    protected virtual void OnAnimate(float fNormalized) { }
}

// Scales its object along a curve from its starting scale.
public class NcCurveAnimation : NcEffectAniBehaviour
{
    public AnimationCurve m_ScaleCurve;
    protected Vector3 m_StartScale = Vector3.one;
    bool m_bStarted = false;

    void Awake()
    {
        m_StartScale = transform.localScale;
        m_bStarted = true;
    }

    protected override void OnAnimate(float fNormalized)
    {
        if (!m_bStarted || m_ScaleCurve == null) return;
        transform.localScale = m_StartScale * m_ScaleCurve.Evaluate(fNormalized);
    }
}

// Scrolls its material's texture offset at a steady speed.
public class NcUvAnimation : NcEffectAniBehaviour
{
    public float m_fScrollSpeedX = 1f;
    public float m_fScrollSpeedY = 0f;

    public Vector2 GetOffset()
    {
        float t = Mathf.Max(0f, m_fElapsedTime - m_fDelayTime);
        return new Vector2(Mathf.Repeat(t * m_fScrollSpeedX, 1f), Mathf.Repeat(t * m_fScrollSpeedY, 1f));
    }

    protected override void OnAnimate(float fNormalized)
    {
        Renderer r = GetComponent<Renderer>();
        if (r != null && r.sharedMaterial != null)
        {
            Vector2 o = GetOffset();
            r.sharedMaterial.SetVector("_MainTex_ST", new Vector4(1f, 1f, o.x, o.y));
        }
    }
}

// Steps through its frames at its frame rate.
public class NcSpriteAnimation : NcEffectAniBehaviour
{
}

public static class NsEffectManager
{
    // Plays an effect again from its start: its effect behaviours, particle systems and animations.
    public static void RunReplayEffect(GameObject root, bool bClearOldParticle)
    {
        if (root == null) return;
        foreach (NcEffectBehaviour nc in root.GetComponentsInChildren<NcEffectBehaviour>(true))
        {
            nc.SetPaused(false);
            nc.OnResetReplayStage(bClearOldParticle);
        }
        foreach (ParticleSystem ps in root.GetComponentsInChildren<ParticleSystem>(true))
        {
            if (bClearOldParticle) ps.Clear(false);
            ps.Stop(false);
            ps.Play(false);
        }
        foreach (Animation ani in root.GetComponentsInChildren<Animation>(true))
        {
            ani.Stop();
            ani.Play();
        }
    }
}
