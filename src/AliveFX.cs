/*
 * Spawns effect prefabs around a GameObject in three groups and keeps them placed on their
 * sockets. Awake instantiates the aliveFX and defaultFX entries once and gives their renderers'
 * materials a separate-alpha setup. It also starts a repeating timer that rebuilds every loopFX
 * instance from its prefab each loopFxIntervalTime seconds. Each SocketedEffectInfo holds both its
 * settings and its spawned instance. updateTrans attaches that instance to the socket, or leaves
 * it unparented for FollowTransOnly entries, which LateUpdate then moves to the socket every
 * frame. EnableAllEffect, DisableAllEffect and ResetPlay switch the groups and the timer together,
 * and OnDestroy destroys the spawned instances.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SocketedEffectInfo
{
    /// <summary>
    /// Prefab to spawn; entries whose prefab is null are skipped and keep a null instance.
    /// </summary>
    public GameObject effectPrefab;
    /// <summary>
    /// Transform the effect follows; if left null, it is set to this component's own transform the
    /// first time updateTrans runs for the entry.
    /// </summary>
    public Transform socket;
    /// <summary>
    /// When parented, this offset is local to the socket; for FollowTransOnly it is added to the
    /// socket's world position in world axes.
    /// </summary>
    public Vector3 localPosition;
    /// <summary>
    /// Euler angles in degrees; for FollowTransOnly entries they become the world rotation instead
    /// of a rotation relative to the socket.
    /// </summary>
    public Vector3 localRotation;
    /// <summary>
    /// When true, the instance stays unparented and is moved to the socket each LateUpdate, so it
    /// takes the socket's position but not its rotation or scale.
    /// </summary>
    public bool FollowTransOnly;
    [HideInInspector]
    public GameObject instance;
    /// <summary>
    /// Cached transform of instance, set right after the instance is spawned.
    /// </summary>
    public Transform insTrans;
}

public class AliveFX : MonoBehaviour
{
    /// <summary>
    /// Seconds before the first loopFX rebuild after Awake, EnableAllEffect or ResetPlay starts the
    /// timer.
    /// </summary>
    public float loopFxDelayTime = 0;
    /// <summary>
    /// Seconds between loopFX rebuilds; with 5, each loop effect is destroyed and spawned again
    /// every 5 seconds.
    /// </summary>
    public float loopFxIntervalTime = 5;
    public List<SocketedEffectInfo> aliveFX = new List<SocketedEffectInfo>();
    public List<SocketedEffectInfo> defaultFX = new List<SocketedEffectInfo>();
    public List<SocketedEffectInfo> loopFX = new List<SocketedEffectInfo>();

    [HideInInspector]
    public List<GameObject> aliveFXInstance = new List<GameObject>();

    /// <summary>
    /// Called by name through InvokeRepeating; the previous instance of an entry is destroyed
    /// before a new one is spawned, so old instances do not pile up.
    /// </summary>
    void CreateLoopFx()
    {
        for (int i = 0; i < loopFX.Count; ++i)
        {
            if (loopFX[i].instance)
            {
                Destroy(loopFX[i].instance);
            }
            if (loopFX[i].effectPrefab == null)
            {
                continue;
            }
            loopFX[i].instance = Instantiate(loopFX[i].effectPrefab) as GameObject;
            loopFX[i].insTrans = (loopFX[i].instance != null) ? loopFX[i].instance.transform : null;
            // Places the new instance at once; after this, LateUpdate moves only FollowTransOnly
            // entries.
            updateTrans(loopFX[i]);
        }
    }

    private void updateTrans(SocketedEffectInfo fx)
    {
        if (fx.socket == null)
        {
            // Every spawned entry passes through here first, so FollowTrans can use socket without
            // a null check.
            fx.socket = this.transform;
        }

        if (fx.instance == null)
        {
            return;
        }

        if (fx.FollowTransOnly)
        {
            // Detaching stops the effect from inheriting the socket's rotation and scale.
            fx.insTrans.parent = null;
            fx.insTrans.position = fx.socket.position+fx.localPosition ;
            fx.insTrans.rotation = Quaternion.Euler(fx.localRotation);
        }
        else
        {
            fx.insTrans.parent = fx.socket;
            fx.insTrans.localPosition = fx.localPosition;
            fx.insTrans.localRotation = Quaternion.Euler(fx.localRotation);
            // The prefab root's own scale is replaced, so the effect takes only the socket's
            // scale.
            fx.insTrans.localScale = Vector3.one;
        }
    }

    void Awake()
    {        
        // Clearing any pending CreateLoopFx call first ensures that only one repeating timer runs.
        CancelInvoke("CreateLoopFx");
        InvokeRepeating("CreateLoopFx", loopFxDelayTime, loopFxIntervalTime);

        // Cleared so the list holds only the instances spawned below.
        aliveFXInstance.Clear();
        for (int i = 0; i < aliveFX.Count; ++i)
        {
            if(aliveFX[i].effectPrefab==null)
            {
                continue;
            }
            aliveFX[i].instance = Instantiate(aliveFX[i].effectPrefab) as GameObject;
            // Only aliveFX and defaultFX instances get this material setup; CreateLoopFx does not
            // call it.
            InitEffectMtl(aliveFX[i].instance);
            aliveFX[i].insTrans = (aliveFX[i].instance != null) ? aliveFX[i].instance.transform : null;

            updateTrans(aliveFX[i]);
            aliveFXInstance.Add(aliveFX[i].instance);
        }

        for (int i = 0; i < defaultFX.Count; ++i)
        {
            if (defaultFX[i].effectPrefab == null)
            {
                continue;
            }
            defaultFX[i].instance = Instantiate(defaultFX[i].effectPrefab) as GameObject;
            InitEffectMtl(defaultFX[i].instance);
            defaultFX[i].insTrans = (defaultFX[i].instance != null) ? defaultFX[i].instance.transform : null;
            updateTrans(defaultFX[i]);
        }
    }

    /// <summary>
    /// 初始化插件效果材质的默认参数
    /// </summary>
    void InitEffectMtl(GameObject eff)
    {
        Renderer[] rs = eff.GetComponentsInChildren<Renderer>();
        for (int i = 0, n = rs.Length; i < n; i++)
        {
            // Renderer.materials returns per-renderer material copies, so these settings affect
            // only this instance and not the prefab's shared material.
            for (int j = 0; j < rs[i].materials.Length; j++)
            {
                rs[i].materials[j].SetFloat("_SeparateAlpha", 1.0f);
                rs[i].materials[j].DisableKeyword("_SEPARATEALPHA_OFF");
                rs[i].materials[j].EnableKeyword("_SEPARATEALPHA_ON");
            }
        }
    }

    void FollowTrans(SocketedEffectInfo fx)
    {
        if (fx.FollowTransOnly)
        {
            if (fx.instance == null)
            {
                return;
            }
            fx.insTrans.localPosition = Vector3.zero;
            fx.insTrans.localRotation = Quaternion.Euler(Vector3.zero);
            // Example: a socket at (0,2,0) with localPosition (0,1,0) puts the effect at (0,3,0),
            // whichever way the socket faces.
            fx.insTrans.position = fx.socket.position+fx.localPosition ;
            fx.insTrans.rotation = Quaternion.Euler(fx.localRotation);
        }
    }

    /// <summary>
    /// LateUpdate runs after animation has moved the sockets this frame, so followers use the
    /// socket's final pose.
    /// </summary>
    void LateUpdate()
    {
        for (int i = 0; i < aliveFX.Count; ++i)
        {
            FollowTrans(aliveFX[i]);
        }

        for (int i = 0; i < loopFX.Count; ++i)
        {
            FollowTrans(loopFX[i]);
        }

        for (int i = 0; i < defaultFX.Count; ++i)
        {
            FollowTrans(defaultFX[i]);
        }
    }

    public void EnableAllEffect()
    {
        for (int i = 0; i < aliveFXInstance.Count; ++i)
        {
            aliveFXInstance[i].SetActive(true);
        }

        for (int i = 0; i < defaultFX.Count; ++i)
        {
            if (defaultFX[i].instance)
            {
                defaultFX[i].instance.SetActive(true);
            }
        }

        for (int i = 0; i < loopFX.Count; ++i)
        {
            if (loopFX[i].instance)
            {
                loopFX[i].instance.SetActive(true);
            }
        }
        // The loop timer is restarted only if none is pending, so repeated calls do not stack
        // timers.
        if (!IsInvoking("CreateLoopFx"))
        {
            InvokeRepeating("CreateLoopFx", loopFxDelayTime, loopFxIntervalTime);
        }

        // Re-enabling the component turns LateUpdate following back on.
        this.enabled = true;
    }

    public void DisableAllEffect()
    {
        for (int i = 0; i < aliveFXInstance.Count; ++i)
        {
            aliveFXInstance[i].SetActive(false);
        }

        for (int i = 0; i < defaultFX.Count; ++i)
        {
            if (defaultFX[i].instance)
            {
                defaultFX[i].instance.SetActive(false);
            }
        }

        // Stopping the timer keeps CreateLoopFx from spawning new, active loop instances while the
        // effects are hidden.
        CancelInvoke("CreateLoopFx");
        for (int i = 0; i < loopFX.Count; ++i)
        {
            if (loopFX[i].instance)
            {
                loopFX[i].instance.SetActive(false);
            }
        }

        // Disabling the component stops LateUpdate, so hidden effects are no longer moved.
        this.enabled = false;
    }

    public void ClearAliveEffect()
    {
        foreach (var fx in aliveFX)
        {
            Destroy(fx.instance);
        }
        aliveFX.Clear();
        // After clearing, the enable, disable and replay methods find nothing to act on in this
        // group.
        aliveFXInstance.Clear();
    }

    public void ClearDefaultEffect()
    {
        foreach (var fx in defaultFX)
        {
            Destroy(fx.instance);
        }
        defaultFX.Clear();
    }

    public void ClearLoopEffect()
    {
        foreach (var fx in loopFX)
        {
            Destroy(fx.instance);
        }
        loopFX.Clear();
    }

    /// <summary>
    /// Unlike EnableAllEffect, this also replays alive and default effects from the start; loop
    /// effects are only shown, because the restarted timer rebuilds them.
    /// </summary>
    public void ResetPlay()
    {
        for (int i = 0; i < aliveFXInstance.Count; ++i)
        {
            aliveFXInstance[i].SetActive(true);
            NsEffectManager.RunReplayEffect(aliveFXInstance[i], true);
        }

        for (int i = 0; i < defaultFX.Count; ++i)
        {
            if (defaultFX[i].instance)
            {
                defaultFX[i].instance.SetActive(true);
                NsEffectManager.RunReplayEffect(defaultFX[i].instance, true);
            }
        }

        for (int i = 0; i < loopFX.Count; ++i)
        {
            if (loopFX[i].instance)
            {
                loopFX[i].instance.SetActive(true);
            }
        }
        if (!IsInvoking("CreateLoopFx"))
        {
            InvokeRepeating("CreateLoopFx", loopFxDelayTime, loopFxIntervalTime);
        }

        this.enabled = true;

    }

    /// <summary>
    /// FollowTransOnly instances have no parent, so without this they would outlive the component.
    /// </summary>
    public void OnDestroy()
    {
        ClearAliveEffect();
        ClearDefaultEffect();
        ClearLoopEffect();
    }

}
