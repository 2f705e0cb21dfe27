/*
 * Makes a UIGrid's children scroll endlessly. Awake caches the cell size and the arrangement.
 * Start records the children in order. Each LateUpdate then moves the item at the hidden end to
 * one cell past the visible end.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///	参考NGUI的InfiniteScroll的实现方式
///		1. 该类只支持在UIGrid组件创建的List中使用，因为此方法的循环位移实现需要知道控件的排列方向，从而确定该特殊效果的实现方式
///		2. 当List容器有1个以上的元素时，必须确保List拉到了临界值时，第一个和最后一个Item的显示状态是不同的
///		3. 当List容器只有1个元素时，不支持循环显示效果
/// </summary>
[RequireComponent(typeof(UIGrid))]
public class UILoopScrollView : MonoBehaviour 
{
	private Vector4 posParam;
	private List<UIWidget> itemList = new List<UIWidget>();
	private Transform cachedTransform;
	public string perfix = string.Empty;

	
	void Awake()
	{
		cachedTransform = transform;
		UIGrid grid = GetComponent<UIGrid>();
		float gridWidth = grid.cellWidth;
		float gridHeigth = grid.cellHeight;
		// x and y hold the cell size; z and w are 1/0 masks that pick the horizontal or the
		// vertical axis for the shift offset.
		this.posParam = new Vector4(gridWidth, gridHeigth, grid.arrangement == UIGrid.Arrangement.Horizontal ? 1 : 0, grid.arrangement == UIGrid.Arrangement.Vertical ? 1 : 0);
	}
	
	void Start()
	{
		// The list is captured once, so children added later are never cycled.
		for (int i = 0; i < cachedTransform.childCount; i++)
		{
			Transform t = cachedTransform.GetChild(i);
			UIWidget w = t.GetComponent<UIWidget>();
			itemList.Add(w);
		}
	}

    void LateUpdate()
    {
        if (Input.touches != null && Input.touches.Length > 1)
            return;

		if (itemList.Count > 1)
		{
			int index0 = -1;
			int index1 = -1;
			int direction = 0; // 0=不需要位移 -1=向上位移1个元素 1=向下位移1个元素
			
			bool item0Visible = itemList[0].isVisible;
			bool item1Visible =itemList[itemList.Count - 1].isVisible;
			// Both ends visible or both hidden means there is nothing to recycle this frame.
			if(item0Visible == item1Visible)
				return;
			
			if(item0Visible)
			{
				index0 = itemList.Count - 1; // 最后一个item换到第一个位置
				index1 = 0;
				direction = -1;
			}
			else if(item1Visible)
			{
				index0 = 0;
				index1 = itemList.Count - 1;
				direction = 1;
			}
			
			// 循环位移
			if(index0 > -1)
			{
				UIWidget item = itemList[index0];
				// Example: a vertical grid with cellHeight 100 and direction -1 gives an offset of
				// (0, 100, 0), so the last item is placed one cell above the first.
				Vector3 offset = new Vector3(direction * posParam.x * posParam.z, -direction * posParam.y * posParam.w, 0);
				item.cachedTransform.localPosition = itemList[index1].cachedTransform.localPosition + offset;
				
				// 更新里面的item列表顺序
				itemList.RemoveAt(index0);
				// Reordering keeps indices 0 and Count-1 pointing at the current ends. At most one
				// item moves per frame.
				itemList.Insert(index1, item);
			}
		}
	}


}
