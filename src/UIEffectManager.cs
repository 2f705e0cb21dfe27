/*
 * Pools UI effect instances by prefab. Get takes a parked instance for the prefab, or creates one
 * under the parent, and records which prefab it came from. Push looks up that record, parks the
 * instance inactive under the manager's own object and clears the caller's reference; any object
 * Get never handed out is destroyed. Instance is a static reference set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEffectManager : MonoBehaviour {
    public static UIEffectManager Instance;
    /// <summary>
    /// Maps each prefab to its parked, inactive instances; the entry is created on the first Get
    /// for that prefab.
    /// </summary>
    private Dictionary<GameObject, List<GameObject>> _listPreToInstance = new Dictionary<GameObject, List<GameObject>>();
    /// <summary>
    /// Maps each instance currently handed out to the prefab it was made from; Push needs this to
    /// find the right list.
    /// </summary>
    private Dictionary<GameObject, GameObject> _listUseInstance = new Dictionary<GameObject, GameObject>();

    public void Awake()
    {
        // When another manager already exists, that earlier component is destroyed and this one
        // takes over the static Instance.
        if (Instance != null)
        {
            LOGHelper.LogError("UIEffectManager,同一时刻只能存在一个实例！！");
            Destroy(Instance);
            _listPreToInstance.Clear();
            _listUseInstance.Clear();
        }
        Instance = this;
    }
    public GameObject Get(GameObject pre, GameObject parent)
    {
        GameObject inst = null;
        // A null prefab or parent returns null and leaves the pool untouched.
        if (pre != null && parent != null)
        {
            List<GameObject> listInst;
            if (_listPreToInstance.TryGetValue(pre, out listInst))
            {
                if (listInst.Count > 0)
                {
                    // Takes from the end of the list, so the most recently pushed instance is
                    // reused first.
                    inst = listInst[listInst.Count - 1];
                    listInst.RemoveAt(listInst.Count - 1);
                    inst.SetActive(true);
                    NGUITools.AddInstChild(parent, inst);
                }
                else
                {
                    inst = NGUITools.AddChild(parent, pre);
                    inst.SetActive(true);
                }
                _listUseInstance[inst] = pre;
            }
            else
            {
                _listPreToInstance[pre] = new List<GameObject>();
                inst = NGUITools.AddChild(parent, pre);
                inst.SetActive(true);
                _listUseInstance[inst] = pre;
            }
        }
        return inst;
    }
    public void Push(ref GameObject inst)
    {
        if (inst != null)
        {
            GameObject pre = null;
            if (_listUseInstance.TryGetValue(inst, out pre))
            {
                _listPreToInstance[pre].Add(inst);
                NGUITools.AddInstChild(this.gameObject, inst);
                inst.SetActive(false);
                _listUseInstance.Remove(inst);
            }
            else
            {
                Destroy(inst);
            }
            // Because inst is passed by ref, this clears the caller's variable so the pooled
            // object is not used after it is returned.
            inst = null;
        }
    }
    public void OnDestroy()
    {
        _listPreToInstance.Clear();
        _listUseInstance.Clear();
    }
}
