using UnityEngine;

/// <summary>
/// One cell's plane in the map debug view: its row, column, area and mask.
/// </summary>
public class GUIPlane : MonoBehaviour
{
	public int row;
	public int column;
	public int areaIndex;
	public int maskFlag;

	public void InitGUIPlaneInfo(int row, int column, int areaIndex, int maskFlag)
	{
		this.row = row;
		this.column = column;
		this.areaIndex = areaIndex;
		this.maskFlag = maskFlag;
	}
}
