/*
 * Serializable plain-data record for one named effect; it only holds public fields and defines no
 * behaviour.
 */
using System;
using UnityEngine;

/// <summary>
/// One named effect of TriggerUIFX.
/// </summary>
[Serializable]
public class UIFXInfo
{
    public string fxName;
    public GameObject fxPrefab;
    public GameObject attachObj;
    public bool autoDestroy;
    public bool preCreate;
    public GameObject inst;
    public bool flipUP;
    public float size;
    public bool customDepth;
    public int depth;
}
