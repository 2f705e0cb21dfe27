/*
 * Fills one item icon from a local award record, a table row or a network drop. Each path records
 * the id and count, and writes the count into the label when one is wired.
 */
using MOBAProtocol;
using UnityEngine;

/// <summary>
/// One reward or item icon: shows the count of a ware given as (id, drop type, count).
/// </summary>
public class BaseItemCtrl : MonoBehaviour
{
	public UILabel NumLabel;

	public uint ItemID;
	public MainlandDropType DropType;
	public uint ItemNum;
	public bool ShowTip;

	public UISprite IconSprite;
	public CommAwardInfo AwardInfo;

	public void UpdateItemByCommAwardInfo(CommAwardInfo info)
	{
		AwardInfo = info;
		ItemID = info.itemID;
		ItemNum = info.awardNum;
		if (NumLabel != null)
		{
			NumLabel.text = info.awardNum.ToString();
		}
		if (IconSprite != null)
		{
			IconSprite.spriteName = info.awardIcon;
		}
	}

	public void UpdateItemByTableData(uint id, MobaResDBMeta.AwardType type, uint num)
	{
		UpdateItemByCommAwardInfo(CommAwardInfo.ConvertTableDataToLocalData(id, type, num));
	}

	/// <summary>
	/// Unlike the award path, this sets the drop type and leaves the icon and AwardInfo as they
	/// were.
	/// </summary>
	public void UpdateItemByNetData(uint id, MainlandDropType dropType, uint num)
	{
		ItemID = id;
		DropType = dropType;
		ItemNum = num;
		if (NumLabel != null)
		{
			NumLabel.text = num.ToString();
		}
	}
}
