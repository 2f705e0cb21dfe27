/*
 * Finds which effect pool owns an object and hands its recycling to that pool. The one live
 * instance, set in Awake and cleared in OnDestroy, backs the static calls. Pools join the
 * per-frame update list and leave it when unregistered.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The effect pools of a scene, one PoolRes per effect name. Pooled objects hang under
/// effectRootTrans while they are free; pools with items still fading are updated each frame.
/// </summary>
public class ResPoolForNc : MonoBehaviour
{
    public static ResPoolForNc instanse;
    public Transform effectRootTrans;

    private Dictionary<string, PoolRes> m_pools = new Dictionary<string, PoolRes>();
    private List<PoolRes> m_updatePools = new List<PoolRes>();
    private int m_cntInUse = 0;

    void Awake()
    {
        instanse = this;
        effectRootTrans = transform;
    }

    void OnDestroy()
    {
        if (instanse == this)
        {
            instanse = null;
        }
    }

    void Update()
    {
        // The loop walks a copy, so a pool may unregister itself inside its own Update without
        // breaking it.
        PoolRes[] pools = m_updatePools.ToArray();
        for (int i = 0; i < pools.Length; i++)
        {
            pools[i].Update();
        }
    }

    public static bool isInUse()
    {
        return instanse != null;
    }

    /// <summary>
    /// Pools are searched in turn, and the first whose GetItem returns an item owns the object.
    /// With no instance or a null object, pool and item are both null.
    /// </summary>
    private static PoolRes FindPool(GameObject obj, out PoolResItem item)
    {
        item = null;
        if (instanse == null || obj == null)
        {
            return null;
        }
        foreach (PoolRes pool in instanse.m_pools.Values)
        {
            item = pool.GetItem(obj);
            if (item != null)
            {
                return pool;
            }
        }
        return null;
    }

    public static bool FromMe(GameObject obj)
    {
        PoolResItem item;
        return FindPool(obj, out item) != null;
    }

    public static PoolResItem GetItem(GameObject obj)
    {
        PoolResItem item;
        FindPool(obj, out item);
        return item;
    }

    public static void Resycle(GameObject obj)
    {
        PoolResItem item;
        PoolRes pool = FindPool(obj, out item);
        if (pool != null)
        {
            // The shared in-use count goes by reference so the owning pool can change it.
            pool.ResycleItem(obj, ref instanse.m_cntInUse);
        }
    }

    public void RegPoolResUpdate(PoolRes pool)
    {
        if (!m_updatePools.Contains(pool))
        {
            m_updatePools.Add(pool);
        }
    }

    public void UnRegPoolResUpdate(PoolRes pool)
    {
        m_updatePools.Remove(pool);
    }
}
