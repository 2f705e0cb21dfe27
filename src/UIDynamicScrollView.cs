using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scrolled list built from a data list: one row is made from ItemPrefab per data entry, under
/// the scroll view, and handed to the init callback with its data.
/// </summary>
public class UIDynamicScrollView : MonoBehaviour
{
	public delegate void OnItemInit(DynamicItem item, DynamicData data);

	public UIScrollView ScrollView;
	public GameObject ItemPrefab;

	private List<DynamicData> m_dataList;
	private List<DynamicItem> m_items = new List<DynamicItem>();
	private OnItemInit m_onItemInit;

	public List<DynamicData> DataList
	{
		get { return m_dataList; }
	}

	public void Init(List<DynamicData> dataList, OnItemInit onItemInit, int startIndex = 0)
	{
		RemoveAll(false, true);
		m_dataList = dataList;
		m_onItemInit = onItemInit;
		for (int i = 0; i < dataList.Count; i++)
		{
			GameObject go = NGUITools.AddChild(ScrollView != null ? ScrollView.gameObject : gameObject, ItemPrefab);
			DynamicItem item = new DynamicItem();
			item.Widget = go.GetComponent<UIWidget>();
			item.Data = dataList[i];
			m_items.Add(item);
			if (m_onItemInit != null)
			{
				m_onItemInit(item, item.Data);
			}
		}
	}

	public void Remove(int index)
	{
		if (m_dataList != null && index >= 0 && index < m_dataList.Count)
		{
			m_dataList.RemoveAt(index);
		}
		if (index >= 0 && index < m_items.Count)
		{
			if (m_items[index].Widget != null)
			{
				Destroy(m_items[index].Widget.gameObject);
			}
			m_items.RemoveAt(index);
		}
	}

	public void RemoveAll(bool clearData, bool resetPosition)
	{
		foreach (DynamicItem item in m_items)
		{
			if (item.Widget != null)
			{
				Destroy(item.Widget.gameObject);
			}
		}
		m_items.Clear();
		if (clearData)
		{
			m_dataList = null;
		}
	}

	// Runs the init callback again for the row at index, with its data.
	public void Refresh(int index)
	{
		if (index >= 0 && index < m_items.Count && m_onItemInit != null)
		{
			m_onItemInit(m_items[index], m_items[index].Data);
		}
	}
}
