/*
 * Keeps an effect's materials drawn at a fixed offset above its NGUI panel and can fade them in.
 * Awake gathers the EffectMaterialScript components beneath it and, when isFadeIn is set, prepares
 * one fade record per material. Start and OnEnable look up the parent UIPanel when none is
 * assigned. Each LateUpdate sets every material's render queue to the panel's starting queue plus
 * depth and advances any unfinished fades. Reset reads the panel and materials again and resets
 * them along with the curve animations.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFX : MonoBehaviour
{
    /// <summary>
    /// parent panel
    /// </summary>
    public UIPanel panel;
	
    /// <summary>
    ///  获得所有的特效材质
    /// </summary>
    private EffectMaterialScript[] efxs;

    /// <summary>
    /// 深度
    /// </summary>
    public int depth = 0;

    /// <summary>
    /// 渐入效果
    /// </summary>
    public bool isFadeIn = false;

    /// <summary>
    /// 材质列表
    /// </summary>
    private List<Moba.EffectPlayer.MaterialInfo> mats;

    /// <summary>
    /// 是否开始渐入效果
    /// </summary>
    private bool beginFadeIn = false;

	// Use this for initialization
	void Awake () 
	{
        // GetComponentsInChildren includes this object itself and returns an empty array, not
        // null, when nothing matches.
        efxs = gameObject.GetComponentsInChildren<EffectMaterialScript>();
        if (isFadeIn && efxs != null && efxs.Length > 0)
        {
            // mats is filled in the same order as efxs, so index i in LateUpdate points to the
            // same material in both.
            mats = new List<Moba.EffectPlayer.MaterialInfo>();
            for (int i = 0; i < efxs.Length; i++)
            {
                Moba.EffectPlayer.MaterialInfo info = new Moba.EffectPlayer.MaterialInfo(efxs[i].material);
                info.ResetForFadeIn();
                mats.Add(info);
            }
            beginFadeIn = true;
        }
    }
	
    void Start()
    {
        CachePanel();
	}
    /// <summary>
    /// 卸载引用资源
    /// </summary>
    void OnDestroy() 
    {
        efxs = null;
        panel = null;
    }

    private void CachePanel()
    {
        if (panel == null)
        {
            // The search runs only when nothing is assigned, so a panel set in the inspector is
            // kept.
            panel = GetComponentInParent<UIPanel>();
        }
    }

    /// <summary>
    /// 每次显示特效
    /// </summary>
    void OnEnable()
    {
        CachePanel();
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void Reset() 
    {
        // Unlike CachePanel, this replaces any assigned panel with the nearest one found upward
        // from this object.
        panel = GetComponentInParent<UIPanel>();
        efxs = gameObject.GetComponentsInChildren<EffectMaterialScript>();
        for (int i = 0; i < efxs.Length; i++)
        {
            efxs[i].ResetEffectMaterialScript();
        }

        NcCurveAnimation[] effectScripts = gameObject.GetComponents<NcCurveAnimation>();
        foreach (NcCurveAnimation script in effectScripts)
        {
			script.ResetAnimation();
        }

        // GetComponentsInChildren also returns the root's own NcCurveAnimation components, so
        // ResetAnimation runs on those a second time.
        NcCurveAnimation[] childEffectScripts = gameObject.GetComponentsInChildren<NcCurveAnimation>();
        foreach (NcCurveAnimation script in childEffectScripts)
        {
			script.ResetAnimation();
        }
    }
	void LateUpdate()
	{
        if (efxs != null)
        {
            bool stillFading = false;
            for (int i = 0; i < efxs.Length; i++)
            {
                if (efxs[i] != null)
                {
                    if (panel != null)
                    {
                        // For example, a panel whose starting render queue is 3000, with depth 5,
                        // draws these materials at 3005; with no panel the queue is just the
                        // depth.
                        efxs[i].renderQueue = panel.startingRenderQueue + depth;
                    }
                    else
                    {
                        efxs[i].renderQueue = depth;
                    }

                    //FadeIn Ctrl
                    if (beginFadeIn && !mats[i].IsFinishForFadeIn())
                    {
                        mats[i].UpdateFadeIn();
                        // stillFading stays true while any material is unfinished, so the fade
                        // stays on until every material completes.
                        stillFading |= !mats[i].IsFinishForFadeIn();
                    }
                }
            }
            if (beginFadeIn)
            {
                // Once all fades finish, beginFadeIn becomes false and later frames skip the fade
                // calls.
                beginFadeIn = stillFading;
            }
        }
	}
}
