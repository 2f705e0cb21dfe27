/*
 * Keeps reusable instances of prefabs for a minimap, so that objects are handed out and taken back
 * instead of being created and destroyed each time. PreCreateRes fills a per-prefab list of spare
 * instances. FetchAndCreateRes takes the last spare, or instantiates a new one when none is left.
 * FreeRes puts tracked instances back into their prefab's list and destroys any instance it does
 * not track. Every instance leaves and re-enters the pool inactive and moved far off-screen, and
 * MiniMapPoint components are cached by instance ID so lookups can skip GetComponent.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Moba
{
    public class MiniMapResPool
    {
        /// <summary>
        /// Local position given to hidden instances, placing them far outside the visible area.
        /// </summary>
        static Vector3 invisiblePos = new Vector3(-10000.0f, 0.0f, 0.0f);

        /// <summary>
        /// Spare instances for each prefab; a prefab only gets a list through PreCreateRes, so a
        /// prefab that was never pre-created is never pooled.
        /// </summary>
        Dictionary<GameObject, List<GameObject> > UnusedEfxList = new Dictionary<GameObject, List<GameObject>>();
        /// <summary>
        /// Maps each pooled instance that is currently handed out to its prefab; FreeRes uses this
        /// map to find the list it returns to.
        /// </summary>
        Dictionary<GameObject, GameObject> UsingEfxList = new Dictionary<GameObject, GameObject>();
        /// <summary>
        /// Entries are only added, never removed here, and are keyed by GetInstanceID.
        /// </summary>
        Dictionary<int, MiniMapPoint> MinimapCachedDict = new Dictionary<int, MiniMapPoint>();

        private void DumpPoolStatInfo(GameObject prefab, List<GameObject> list, string desc)
        {
        }

        /// <summary>
        /// Only instances that actually carry a MiniMapPoint are cached; a repeated ID keeps its
        /// first entry.
        /// </summary>
        private void CacheMinimapPoint(GameObject inst)
        {
            MiniMapPoint minimapPoint = inst.GetComponent<MiniMapPoint>();
            if (minimapPoint != null)
            {
                int instID = inst.GetInstanceID();
                if (!MinimapCachedDict.ContainsKey(instID))
                {
                    MinimapCachedDict.Add(instID, minimapPoint);
                }
            }
        }

        /// <summary>
        /// Returns the cached component when there is one, otherwise falls back to a live
        /// GetComponent lookup, which may return null.
        /// </summary>
        public MiniMapPoint GetComponent(GameObject inst)
        {
            int instID = inst.GetInstanceID();
            if (MinimapCachedDict.ContainsKey(instID))
                return MinimapCachedDict[instID];
            else
                return inst.GetComponent<MiniMapPoint>();
        }
        
        /// <summary>
        /// Does nothing for iCount of zero or less; for example, iCount 3 adds three hidden
        /// instances under root, each with unit local scale.
        /// </summary>
        public void PreCreateRes(GameObject prefab, Transform root, int iCount)
        {
            if(iCount > 0)
            {
                List<GameObject> SelfViewUnusedEfxList = null;
                
                if(!UnusedEfxList.TryGetValue(prefab, out SelfViewUnusedEfxList))
                {
                    SelfViewUnusedEfxList = new List<GameObject>();
                    UnusedEfxList.Add(prefab, SelfViewUnusedEfxList);
                }
                
                if(SelfViewUnusedEfxList != null)
                {
                    for (int i = 0; i < iCount; ++i )
                    {
                        GameObject inst = (GameObject)MonoBehaviour.Instantiate(prefab);
                        SelfViewUnusedEfxList.Add(inst);
                        inst.transform.parent = root;
                        inst.transform.localScale = Vector3.one;
                        CacheMinimapPoint(inst);
                        SetObjectInVisible(inst);
                    }
                }
            }
        }

        /// <summary>
        /// Restarts effects on a reused instance: replays its effect, then rewinds and plays
        /// forward its tweeners.
        /// </summary>
        void ResetEfx(GameObject inst)
        {
            if(inst == null)
            {
                return;
            }

            //  be compatible with replay effect
            NsEffectManager.RunReplayEffect(inst, true);

            UITweener[] comArray = inst.GetComponents<UITweener>();
            if (comArray != null)
            {
                int iComCnt = comArray.Length;
                UITweener curCom;
                for (int i = 0; i < iComCnt; ++i)
                {
                    curCom = comArray[i];
                    curCom.ResetToBeginning();
                    curCom.PlayForward();
                }
            }

            // Passing true includes tweeners on inactive children, since pooled objects are kept
            // inactive.
            comArray = inst.GetComponentsInChildren<UITweener>(true);
            if (comArray != null)
            {
                int iComCnt = comArray.Length;
                UITweener curCom;
                for (int i = 0; i < iComCnt; ++i)
                {
                    curCom = comArray[i];
                    curCom.ResetToBeginning();
                    curCom.PlayForward();
                }
            }
        }
        
        /// <summary>
        /// The parent argument is applied only to newly instantiated objects; pooled ones keep the
        /// parent given in PreCreateRes.
        /// </summary>
        public GameObject FetchAndCreateRes(GameObject prefab,
                                            Transform parent = null,
                                            bool bAutoFree = false,
                                            float duration = 0.0f)
        {
            List<GameObject> SelfViewUnusedEfxList = null;
            GameObject inst = null; 

            if (UnusedEfxList.TryGetValue(prefab, out SelfViewUnusedEfxList) && SelfViewUnusedEfxList.Count > 0)
            {
                // Taking from the end lets RemoveAt avoid shifting the rest of the list.
                int index = SelfViewUnusedEfxList.Count - 1;
                inst = SelfViewUnusedEfxList[index];
                SelfViewUnusedEfxList.RemoveAt(index);
                UsingEfxList.Add(inst, prefab);
                DumpPoolStatInfo(prefab, SelfViewUnusedEfxList, "Alloc object from pool, unuse obj num:");
            }
            // A fresh instance is not added to UsingEfxList, so passing it to FreeRes later
            // destroys it rather than pooling it.
            if (inst == null)
            {
                inst = (GameObject)MonoBehaviour.Instantiate(prefab);
                if (parent != null && inst.transform.parent != parent)
                {
                    inst.transform.parent = parent;
                }
                CacheMinimapPoint(inst);
            }
            if (inst != null)
            {
                // Both pooled and new instances are returned inactive and off-screen; the caller
                // must position and activate them.
                SetObjectInVisible(inst);

                // Reuses or adds an AutoFreeRes, and passes it this pool and the duration before
                // restarting the instance's effects.
                if(bAutoFree)
                {
                    AutoFreeRes afResCmpt = inst.GetComponent<AutoFreeRes>();
                    if(afResCmpt == null)
                    {
                        afResCmpt = inst.AddComponent<AutoFreeRes>();
                    }
                    if(afResCmpt)
                    {
                        afResCmpt.resPool = this;
                        afResCmpt.m_fDuration = duration;
                        afResCmpt.Reset();
                        afResCmpt.enabled = true;

                        ResetEfx(inst);
                    }
                }
            }
            return inst;
        }

        /// <summary>
        /// Null is ignored; an instance without a tracked prefab is destroyed.
        /// </summary>
        public void FreeRes(GameObject inst)
        {
            if(inst == null)
            {
                return;
            }

            List<GameObject> SelfViewUnusedEfxList = null;
            GameObject prefab = null;
            
            if (UsingEfxList.TryGetValue(inst, out prefab))
            {
                if(UnusedEfxList.TryGetValue(prefab, out SelfViewUnusedEfxList))
                {
                    SelfViewUnusedEfxList.Add(inst);
                    DumpPoolStatInfo(prefab, SelfViewUnusedEfxList, "Free object to pool, unuse obj num:");
                }
                SetObjectInVisible(inst);
                UsingEfxList.Remove(inst);
            }
            else
            {
                GameObject.Destroy(inst);
            }
        }

        /// <summary>
        /// Moving the object off-screen as well as deactivating it keeps it out of view even if
        /// something reactivates it without setting its position.
        /// </summary>
        void SetObjectInVisible(GameObject obj)
        {
            if(obj == null)
            {
                return;
            }
            obj.transform.localPosition = invisiblePos;
            obj.SetActive(false);
        }
    }

} // namespace Moba
