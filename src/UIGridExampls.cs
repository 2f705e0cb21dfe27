using UnityEngine;

/// <summary>
/// Pairs an item's widget with its data. UIBetterGrid.CreateItem sets only Widget.
/// </summary>
public class DynamicItem
{
    /// <summary>
    /// 视图索引下标，你可以动态修改此下标
    /// </summary>
    public int IndexOfView = -1;

    /// <summary>
    /// Item 的UI ,必须是UIWidget的派生类
    /// </summary>
    public UIWidget Widget;

    /// <summary>
    /// Item绑定的数据对象
    /// </summary>
    public DynamicData Data;

    /// <summary>
    /// 是否已经更新了？
    /// </summary>
    public bool isUpdate;
}

/// <summary>
/// Empty base type for the data handed to OnItemInit.
/// </summary>
public class DynamicData
{
}
