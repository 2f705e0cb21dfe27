using System;
using System.Collections.Generic;
using MobaResDBMeta;

/// <summary>
/// One activity the server runs: its goal parameters, the player's count towards its target, its
/// time window and the system its unfinished button leads to.
/// </summary>
public class ActivityItem
{
	public uint ActID;
	public IdipActType ActType;
	public List<int> paramList = new List<int>();
	public int iCount;
	public int iTargetAmount;
	public bool bAwardGot;
	public DateTime startTime;
	public DateTime endTime;
	public UIEntryFun gotoEntry = UIEntryFun.ENTRY_FUN_MAX;
	public object gotoParam;

	public int GetTargetAmount()
	{
		return iTargetAmount;
	}

	public UIEntryFun GetGotoEntry(ref object param)
	{
		param = gotoParam;
		return gotoEntry;
	}
}
