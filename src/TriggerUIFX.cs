/*
 * Plays named UI effects described by a serialized UIFXInfo array. Awake pre-creates the entries
 * marked preCreate under their attach object, or under this object when none is set, and hides
 * them. TriggerEfx plays every entry whose name matches, either reusing the pre-created instance
 * or loading a new one, then applies flip, scale and depth and attaches a timer. Pre-created
 * instances get AutoDeactiveUIFX, so they hide and can be triggered again; new instances marked
 * autoDestroy get AutoDestroyUIFX.
 */
using UnityEngine;
using JALBEREN;

public class TriggerUIFX : MonoBehaviour {
    public UIFXInfo[] fxs;

    public void Awake()
    {
        //预加载
        if (fxs != null)
        {
            for (int i = 0; i < fxs.Length; ++i)
            {
                if (fxs[i].preCreate)
                {
                    // EffectInterface returns the copy active, so it is deactivated right away and
                    // stays hidden until triggered.
                    fxs[i].inst = EffectInterface.LoadEffect(fxs[i].attachObj != null ? fxs[i].attachObj : gameObject, fxs[i].fxPrefab, fxs[i].autoDestroy);
                    if (fxs[i].inst != null)
                    {
                        fxs[i].inst.SetActive(false);
                    }
                }
            }
        }
    }

    public void TriggerEfx(string name)
    {
        // Every entry whose name matches is played, not just the first.
        for (int i = 0; i < fxs.Length; ++i)
        {
            if (fxs[i].fxName == name)
            {
                GameObject instance = null;
                if (fxs[i].preCreate)
                {
                    instance = fxs[i].inst;
                }
                else
                {
                    instance = EffectInterface.LoadEffect(fxs[i].attachObj != null ? fxs[i].attachObj : gameObject, fxs[i].fxPrefab, fxs[i].autoDestroy);
                }
                
                if (instance != null)
                {
                    if (fxs[i].flipUP)
                    {
                        // The rotation is set, not multiplied, so a reused pre-created instance
                        // stays flipped on each trigger.
                        instance.transform.localRotation = Quaternion.AngleAxis(180.0f, Vector3.up);
                    }

                    // A zero or negative size keeps the prefab's own scale; otherwise the scale is
                    // set equally on all axes, for example 1.5 on each.
                    if (fxs[i].size > 0.0f)
                    {
                        instance.transform.localScale = new Vector3(fxs[i].size, fxs[i].size, fxs[i].size);
                    }

                    // The depth reaches UIFX components on the root and on all children, inactive
                    // ones included. GetComponentsInChildren also returns the root's own
                    // components, so those get the same value twice.
                    if (!fxs[i].customDepth && fxs[i].depth > 0)
                    {
                        UIFX[] efxs = instance.GetComponents<UIFX>();
                        foreach (UIFX efx in efxs)
                        {
                            efx.depth = fxs[i].depth;
                        }

                        UIFX[] efxs1 = instance.GetComponentsInChildren<UIFX>(true);
                        foreach (UIFX efx1 in efxs1)
                        {
                            efx1.depth = fxs[i].depth;
                        }
                    }


                    if (instance != null)
                    {
                        if (fxs[i].preCreate)
                        {
                            // A newly added AutoDeactiveUIFX starts with a zero timer, so only an
                            // existing one needs ResetToBegin to restart its countdown.
                            AutoDeactiveUIFX delayDestroy = instance.GetComponent<AutoDeactiveUIFX>();
                            if (delayDestroy == null)
                            {
                                instance.AddComponent<AutoDeactiveUIFX>();
                            }

							if (delayDestroy != null) 
							{
								delayDestroy.ResetToBegin();
							}

                            instance.SetActive(true);
                            NsEffectManager.RunReplayEffect(instance, true);
                        }
                        else if (fxs[i].autoDestroy)
                        {
                            // Each trigger of an entry that is not pre-created makes a new
                            // instance with its own AutoDestroyUIFX, which ends it after that
                            // component's m_lastTime.
                            instance.AddComponent<AutoDestroyUIFX>();
                        }
                    }
                }
            }
        }
    }
}
