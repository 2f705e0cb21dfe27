/*
 * Animation pausing is counted by reason. The animations stay stopped until every reason given to
 * PauseAnim has been removed by ResumeAnim. Awake collects the child skinned mesh renderers,
 * inactive ones included.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Effect control of an actor: holds its skins and pauses its animations for as long as any reason
/// to pause stays.
/// </summary>
public class ActorEffectCtrl : MonoBehaviour
{
    public class ActorSubComponent
    {
        public SkinnedMeshRenderer[] skins = new SkinnedMeshRenderer[0];
    }

    public ActorSubComponent SubComponent = new ActorSubComponent();
    private List<int> m_pauseReasons = new List<int>();

    void Awake()
    {
        SubComponent = new ActorSubComponent();
        SubComponent.skins = GetComponentsInChildren<SkinnedMeshRenderer>(true);
    }

    public void PauseAnim(int reason)
    {
        // A duplicate reason is not stored twice, so one ResumeAnim call clears it.
        if (!m_pauseReasons.Contains(reason))
        {
            m_pauseReasons.Add(reason);
        }
        SetAnimSpeed(0f);
    }

    public void ResumeAnim(int reason)
    {
        m_pauseReasons.Remove(reason);
        if (m_pauseReasons.Count == 0)
        {
            // Speed returns to 1, not to whatever speed was set before the pause.
            SetAnimSpeed(1f);
        }
    }

    private void SetAnimSpeed(float speed)
    {
        // Animations are looked up on every call, so ones added after Awake are covered too.
        Animation[] anims = GetComponentsInChildren<Animation>(true);
        for (int i = 0; i < anims.Length; i++)
        {
            foreach (AnimationState state in anims[i])
            {
                state.speed = speed;
            }
        }
    }
}
