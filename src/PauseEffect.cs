/*
 * Extension methods that freeze and unfreeze effect and character objects, dim them through a
 * shader float, and gray them out through a shader keyword and a UI widget flag. PauseGameObject
 * and ResumeGameObject share one flow. They look up the object's pool entry and stop or restart
 * its animations, through ActorEffectCtrl when present. Then they pause or replay particle
 * systems, and walk every descendant with GetAllChild to toggle its NC effect components through
 * PauseNcComponent. Pool entries supply cached component arrays, so the hierarchy is searched only
 * when no entry exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PauseEffect
{
    /// <summary>
    /// 形成灰色
    /// </summary>
    private const string STR_GRAY_ON = "GRAY_ON";

    #region green


    /// <summary>
    /// Sets _DarkenDegree on every material of skinned meshes tagged ActorMesh, using the skin list
    /// cached on ActorEffectCtrl when present. With applytosharedmaterial true the shared material
    /// assets change, which affects every renderer using them; otherwise each renderer gets its own
    /// material instances.
    /// </summary>
    public static void DarkenSingleGameObject( this GameObject go , float darkenDegree , bool applytosharedmaterial )
    {
        ActorEffectCtrl actorEffectCtrl = go.GetComponent<ActorEffectCtrl>();
        SkinnedMeshRenderer[] skinComponents;
        if(actorEffectCtrl != null)
        {
            skinComponents = actorEffectCtrl.SubComponent.skins;
        }
        else
        {
            skinComponents = go.GetComponentsInChildren<SkinnedMeshRenderer>();
        }

        for(int j = 0; j < skinComponents.Length; j++)
        {
            SkinnedMeshRenderer skinCom = skinComponents[j];

            // Skins without the ActorMesh tag keep their current darkness.
            if(!skinCom.gameObject.CompareTag("ActorMesh"))
            {
                continue;
            }

            Material[] materials = null;

            if(applytosharedmaterial)
            {
                materials = skinCom.gameObject.GetComponent<Renderer>().sharedMaterials;
            }
            else
            {
                materials = skinCom.gameObject.GetComponent<Renderer>().materials;
            }
            for(int i = 0 ; i < materials.Length ; i++)
            {
                Material m = materials[i];
                m.SetFloat("_DarkenDegree" , darkenDegree);
            }

            MaterialTransform transform = skinCom.gameObject.GetComponent<MaterialTransform>();
            if(transform != null)
            {
                transform.SetDarkenDegree(darkenDegree);
            }
        }
    }

    /// <summary>
    /// Unlike DarkenSingleGameObject, this walks every transform including go itself and touches
    /// any renderer type. It always uses per-renderer material instances. It also tints a UITexture
    /// on go to a gray of darkenDegree with alpha 1, e.g. 0.5 gives color (0.5, 0.5, 0.5).
    /// </summary>
    public static void DarkenGameObject( this GameObject go , float darkenDegree )
    {
        UITexture lobbyIcon = go.GetComponent<UITexture>();

        if(lobbyIcon != null)
        {
            lobbyIcon.color = new Color(darkenDegree , darkenDegree , darkenDegree);
        }

        Transform[] materialComponents = go.GetComponentsInChildren<Transform>();
        for(int j = 0 ; j < materialComponents.Length ; j++)
        {
            Transform m = materialComponents[j];

            // A missing Renderer converts to false, so transforms without a renderer are skipped.
            if(m.gameObject.gameObject.GetComponent<Renderer>() == false)
            {
                continue;
            }

            var materials = m.gameObject.gameObject.GetComponent<Renderer>().materials;
            for(int i = 0 ; i < materials.Length ; i++)
            {
                Material mm = materials[i];
                mm.SetFloat("_DarkenDegree" , darkenDegree);
            }

            MaterialTransform transform = m.gameObject.GetComponent<MaterialTransform>();
            if(transform != null)
            {
                transform.SetDarkenDegree(darkenDegree);
            }
        }
    }

    public static void PauseGameObject( this GameObject go )
    {
        // A null entry means the object is not pool-managed; the code then searches the hierarchy
        // for animations and particles instead.
        PoolResItem pri = ResPoolForNc.GetItem(go);
        ActorEffectCtrl actorEffectCtrl = go.GetComponent<ActorEffectCtrl>();
        if(actorEffectCtrl != null)
        {
            // Objects with ActorEffectCtrl are paused only through it; their Animation components
            // are not touched directly here.
            actorEffectCtrl.PauseAnim(1000);
        }
        else
        {
            // 需要Pause动画
            Animation[] allAnim = pri != null ? pri.effectPlayer.childAnim : null;
            if(allAnim == null)
            {
                allAnim = go.GetComponentsInChildren<Animation>();
            }
            for(int i = 0 ; i < allAnim.Length ; i++)
            {
                Animation ani = allAnim[i];
                foreach(AnimationState state in ani)
                {
                    // Speed 0 holds each clip at its current frame without stopping it, so
                    // ResumeGameObject can continue by restoring the speed.
                    state.speed = 0f;
                }
            }
        }

        // 需要Pause粒子
        ParticleSystem[] allParticle = null;
        if(pri != null)
        {
            allParticle = pri.effectPlayer.particleSys;
        }
        else
        {
            allParticle = go.GetComponentsInChildren<ParticleSystem>();
        }

        for(int j = 0 ; j < allParticle.Length ; j++)
        {
            ParticleSystem ps = allParticle[j];
            ps.Pause();
        }

        // Pause NC Effect
        GameObject[] allChild = GetAllChild(go);

        for(int i = 0, len = allChild.Length ; i < len ; i++)
        {
            PauseNcComponent(allChild[i] , true);
        }
    }

    public static void ResumeGameObject( this GameObject go , float fPlaySpeed )
    {
        PoolResItem pri = ResPoolForNc.GetItem(go);

        ActorEffectCtrl actorEffectCtrl = go.GetComponent<ActorEffectCtrl>();
        if(actorEffectCtrl != null)
        {
            actorEffectCtrl.ResumeAnim(1000);
        }
        else
        {
            // Resume Animation
            Animation[] allAnim = pri != null ? pri.effectPlayer.childAnim : null;
            if(allAnim == null)
            {
                allAnim = go.GetComponentsInChildren<Animation>();
            }
            for(int i = 0 ; i < allAnim.Length ; i++)
            {
                Animation ani = allAnim[i];
                foreach(AnimationState state in ani)
                {
                    // Speed is reset to 1 regardless of the speed the clips had before pausing.
                    state.speed = 1f;
                }
            }
        }

        // Resume Particle
        ParticleSystem[] allParticle = null;
        if(pri != null)
        {
            allParticle = pri.effectPlayer.particleSys;
        }
        else
        {
            allParticle = go.GetComponentsInChildren<ParticleSystem>();
        }

        for(int j = 0 ; j < allParticle.Length ; j++)
        {
            ParticleSystem ps = allParticle[j];
            // Only paused systems are replayed, so systems that were stopped or never started stay
            // that way.
            if(ps.isPaused)
            {
                ps.Play();
            }
        }

        // Resume Effect
        GameObject[] allChild = GetAllChild(go);

        for(int i = 0 ; i < allChild.Length ; i++)
        {
            PauseNcComponent(allChild[i] , false);
        }
    }

    // 统一按照NC的机制暂停播放特效:NC有许多列表管理,不能暂停和恢复,要调用它管理类的接口
    public static void PauseNcComponent( GameObject obj , bool bPause )
    {
        // EffectMaterialScript object , 只是用来获取顶点材质系数 , 没列表
        EffectMaterialScript effMat = obj.GetComponent<EffectMaterialScript>();

        if(effMat != null)
        {
            effMat.Pause(bPause);
        }

        // Tranform
        NcCurveAnimation ncCurve = obj.GetComponent<NcCurveAnimation>();

        if(ncCurve != null)
        {
            // Curve, UV and sprite animations go through PauseOneNCComponent, so each uses its own
            // PauseAnimation or ResumeAnimation call.
            PauseOneNCComponent(ncCurve , bPause);
        }

        // Uv
        NcUvAnimation ncUv = obj.GetComponent<NcUvAnimation>();
        if(ncUv != null)
        {
            PauseOneNCComponent(ncUv , bPause);
        }

        // Sprite
        NcSpriteAnimation ncSprite = obj.GetComponent<NcSpriteAnimation>();
        if(ncSprite != null)
        {
            PauseOneNCComponent(ncSprite , bPause);
        }

        // Every NcEffectBehaviour on the object is also paused or resumed, after the
        // animation-specific calls above.
        NcEffectBehaviour[] Logic = obj.GetComponents<NcEffectBehaviour>();

        foreach(var VARIABLE in Logic)
        {
            VARIABLE.SetPaused(bPause);
        }
    }

    /// <summary>
    /// 优化性能 , 可以传入一个 PoolResItem
    /// </summary>
    public static void PauseNcComponent( PoolResItem item , bool bPause )
    {
        //渲染顶点等材料
        EffectMaterialScript[] effectMats = item.effectPlayer.effMats;
        // This overload touches only the cached effect materials and does not repeat the animation
        // and behaviour handling of the GameObject overload; a null list is skipped.
        if(effectMats != null)
        {
            for(int i = 0 ; i < effectMats.Length ; i++)
            {
                effectMats[i].Pause(bPause);
            }
        }
    }

    public static void PauseOneNCComponent( NcEffectAniBehaviour ncBase , bool bPause )
    {
        if(bPause)
        {
            ncBase.PauseAnimation();
        }
        else
        {
            ncBase.ResumeAnimation();
        }
    }

    /// <summary>
    /// Collects descendants depth-first in pre-order, excluding go: a root with children A (which
    /// has child A1) and B yields [A, A1, B]. Inactive children are included.
    /// </summary>
    public static GameObject[] GetAllChild( this GameObject go )
    {
        List<GameObject> allChild = new List<GameObject>();
        GetNodeChild(go , allChild);
        return allChild.ToArray();
    }

    private static void GetNodeChild( GameObject parent , List<GameObject> ret )
    {
        for(int i = 0 ; i < parent.transform.childCount ; i++)
        {
            ret.Add(parent.transform.GetChild(i).gameObject);
            GetNodeChild(parent.transform.GetChild(i).gameObject , ret);
        }
    }

    #endregion


    public static void MakeGray( this GameObject go , bool gray )
    {
        if(go == null)
        {
            return;
        }
        // Passing true includes inactive widgets and renderers, so hidden parts are grayed too and
        // show that state when they are later enabled.
        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>(true);

        if(widgets != null)
        {
            for(int i = 0 ; i < widgets.Length ; i++)
            {
                widgets[i].Gray = gray;
            }
        }

        //遍历物体以及子物体所有的渲染组件
        Renderer[] renders = go.GetComponentsInChildren<Renderer>(true);
        if(renders != null)
        {
            int renderLen = renders.Length;
            for(int j = 0 ; j < renderLen ; j++)
            {
                //遍历所有渲染组件的Material
                Material[] materials = renders[j].materials;
                for(int i = 0 ; i < materials.Length ; i++)
                {
                    Material temp = materials[i];
                    // The keyword array is rewritten only when GRAY_ON must be added or removed,
                    // so repeat calls with the same flag leave materials unchanged; materials
                    // returns per-renderer instances, so shared assets are untouched.
                    List<string> temStringList = new List<string>(temp.shaderKeywords);

                    if(gray && !temStringList.Contains(STR_GRAY_ON))
                    {
                        temStringList.Add(STR_GRAY_ON);
                        temp.shaderKeywords = temStringList.ToArray();
                    }

                    if(!gray && temStringList.Contains(STR_GRAY_ON))
                    {
                        temStringList.Remove(STR_GRAY_ON);
                        temp.shaderKeywords = temStringList.ToArray();
                    }
                }
            }
        }
    }
}
