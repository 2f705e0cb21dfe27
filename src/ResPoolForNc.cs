/*
 * Pools GameObjects for one resource so effect instances can be reused instead of recreated.
 * PoolRes keeps every instance in itemList and counts those in use in _inUsed. FindAvalable hands
 * out a free instance, ResycleItem returns one, and PopFromPool takes one out for good. Items
 * whose effect fades out stay active and in use on resycleInfos while the pool is registered
 * through RegPoolResUpdate. Update frees them once 0.3 s of real time has passed and unregisters
 * the pool when the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using Moba;
public class PoolResItem
{
    public GameObject obj;
    public bool bUsing;

    public class ParticleSysInfo
    {
        public float duration = 1f;
        public float speed = 1f;
        public float delay = 0f;
    }

    public EffectPlayer effectPlayer;

    //上报渐变特效开始优化时间
    public float timeStartFadeout = -1.0f; //-1 代表没上报
    
    public void InitParSysInfo()
    {
    }

    public void AdjustSpeed(float speed)
    {
    }
}

public class PoolRes
{
    public List<PoolResItem> itemList = new List<PoolResItem>();
    public string strName = string.Empty;
    public int clipGroup = 2;
    public int cacheCnt = 1;
    public bool bReplayable;
    /// <summary>
    /// Count of items with bUsing set; every decrement is clamped at 0.
    /// </summary>
    private int _inUsed = 0;
    /// <summary>
    /// Items still in use while their fade-out plays; Update or FindAvalable releases them.
    /// </summary>
    public List<PoolResItem> resycleInfos = new List<PoolResItem>();

    public int GetTotalNum()
    {
        return this.itemList.Count;
    }

    /// <summary>
    /// Null items are ignored, and an item that arrives already in use is counted.
    /// </summary>
    public void Add(PoolResItem item)
    {
        if (item != null)
        {
            itemList.Add(item);
            if (item.bUsing)
            {
                _inUsed++;
            }
        }
    }

    public PoolResItem GetByIdx(int idx)
    {
        if (idx >= 0 && idx < itemList.Count)
            return itemList[idx];

        return null;
    }

    //找出一个可用的缓冲对象
    public PoolResItem FindAvalable()
    {
        // Claims the first free item. If none is free, it remembers the fading item with the
        // largest timeStartFadeout, which is the one whose fade started most recently.
        int count = this.itemList.Count;
        PoolResItem oldestCanStopItem = null;
        float oldestTime = -1.0f;

        for (int ix = 0; ix < count; ++ix)
        {
            if (!this.itemList[ix].bUsing)
            {
                itemList[ix].bUsing = true;
                ++_inUsed;
                return itemList[ix];
            }

            //检查渐变特效
            if (itemList[ix].timeStartFadeout > 0)
            {
                if (oldestTime < itemList[ix].timeStartFadeout)
                {
                    oldestTime = itemList[ix].timeStartFadeout;
                    oldestCanStopItem = itemList[ix];
                }
            }
        }

        // Takes that fading item off resycleInfos and hands it out again. The decrement and
        // increment leave _inUsed unchanged, and the object stays active. Returns null when every
        // item is busy and none is fading.
        if (oldestCanStopItem != null)
        {
            int resycleCount = resycleInfos.Count;
            for (int ixResyc = resycleCount - 1; ixResyc >= 0; --ixResyc)
            {
                PoolResItem resycleItem = resycleInfos[ixResyc];
                if (resycleItem == oldestCanStopItem)
                {
                    --_inUsed;
                    if (_inUsed < 0)
                        _inUsed = 0;

                    resycleItem.bUsing = false;
                    resycleItem.timeStartFadeout = -1;
                    resycleInfos.RemoveAt(ixResyc);

                    if (resycleInfos.Count == 0)
                    {
                        ResPoolForNc.instanse.UnRegPoolResUpdate(this);
                    }
                    oldestCanStopItem.bUsing = true;
                    ++_inUsed;
                    return resycleItem;
                }
            }
        }

        return null;
    }

    public int CoutInUsed()
    {
        return _inUsed;
    }

    /// <summary>
    /// Finds the item for obj and reparents it under effectRootTrans, or to the scene root when
    /// there is none. An obj that is not in the pool is left untouched.
    /// </summary>
    public void ResycleItem(GameObject obj, ref int cntInUse)
    {
        int count = this.itemList.Count;
        for (int ix = 0; ix < count; ++ix)
        {
            if (itemList[ix].obj == obj)
            {
                if (ResPoolForNc.instanse != null && ResPoolForNc.instanse.effectRootTrans != null)
                {
                    obj.transform.parent = ResPoolForNc.instanse.effectRootTrans;
                }
                else
                {
                    obj.transform.parent = null;
                }


                if (itemList[ix].effectPlayer != null)
                {
                    // cntInUse belongs to the caller and is lowered only for players flagged
                    // isInUseCut, clamped at 0.
                    if (itemList[ix].effectPlayer.isInUseCut)
                    {
                        --cntInUse;
                        if (cntInUse < 0)
                        {
                            cntInUse = 0;
                        }
                    }

                    itemList[ix].effectPlayer.OnRecyle();

                    // Fading effects stay active and in use; the time stamp starts the 0.3 s wait
                    // that Update checks.
                    if (itemList[ix].effectPlayer.isFadeOut)
                    {
                        itemList[ix].timeStartFadeout = Time.realtimeSinceStartup;
                        resycleInfos.Add(itemList[ix]);
                        ResPoolForNc.instanse.RegPoolResUpdate(this);
                    }
                    else
                    {
                        --_inUsed;
                        if (_inUsed < 0)
                            _inUsed = 0;
                        itemList[ix].bUsing = false;
                        itemList[ix].obj.SetActive(false);
                    }
                }
                else
                {
                    --_inUsed;
                    if (_inUsed < 0)
                        _inUsed = 0;
                    itemList[ix].bUsing = false;
                    itemList[ix].obj.SetActive(false);
                }
                return;
            }
        }
    }

    /// <summary>
    /// 从Res池中弹出，不再进行复用
    /// </summary>
    /// <param name="obj"></param>
    /// <returns>是否在使用</returns>
    public bool PopFromPool(GameObject obj)
    {
        // Removes the entry for obj without destroying or deactivating the object, and returns
        // whether it was in use. A fading entry is also dropped from resycleInfos, and the pool is
        // unregistered if it was the last one.
        bool ret = false;
        int count = this.itemList.Count;
        for (int ix = 0; ix < count; ++ix)
        {
            if (itemList[ix].obj == obj)
            {
                if (itemList[ix].bUsing)
                {
                    --_inUsed;
                    if (_inUsed < 0)
                        _inUsed = 0;

                    ret = true;
                }

                if (resycleInfos.Remove(itemList[ix]) && resycleInfos.Count == 0)
                {
                    ResPoolForNc.instanse.UnRegPoolResUpdate(this);
                }
                itemList[ix].timeStartFadeout = -1;
                itemList[ix].bUsing = false;
                itemList.RemoveAt(ix);
                return ret;
            }
        }
        return ret;
    }

    public void Update()
    {
        int count = resycleInfos.Count;
        PoolResItem item = null;

        // Walks backwards so RemoveAt does not skip items. For example, a fade stamped at 10.0 is
        // kept at 10.25 and released at 10.31.
        for (int ix = count - 1; ix >= 0; --ix)
        {
            item = resycleInfos[ix];
            if (Time.realtimeSinceStartup - item.timeStartFadeout > 0.3f)
            {
                --_inUsed;
                if (_inUsed < 0)
                    _inUsed = 0;
                item.bUsing = false;
                item.timeStartFadeout = -1;
                item.obj.SetActive(false);
                resycleInfos.RemoveAt(ix);
            }
        }

        // Also unregisters when the list was already empty on entry.
        if (resycleInfos.Count == 0)
        {
            ResPoolForNc.instanse.UnRegPoolResUpdate(this);
        }
    }


    /// <summary>
    /// 释放多余的空闲对象
    /// </summary>
    /// <param name="num"></param>
    private void ReleaseFree(int num)
    {
        // Destroys up to num free items, scanning from the end of itemList; a num of zero or less
        // destroys nothing.
        if (num == 0) return;
        int released = 0;
        int allnum = itemList.Count;

        for (int i = allnum - 1; i >= 0; i--)
        {
            if (released >= num) break;
            PoolResItem t = itemList[i];
            if (!t.bUsing)
            {
                released++;
                Object.DestroyObject(t.obj);
                itemList.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// 根据GameObject获取实例
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public PoolResItem GetItem(GameObject obj)
    {
        // Linear search by object reference; returns null if obj is not pooled.
        int count = this.itemList.Count;
        for (int ix = 0; ix < count; ++ix)
        {
            if (itemList[ix].obj == obj)
            {
                return itemList[ix];
            }
        }
        return null;
    }
}
