using System.Collections.Generic;
using MobaResDBMeta;
using MOBAProtocol;

/// <summary>
/// The activities the server runs, by type, and the red dot each activity type shows.
/// </summary>
public class ActivityInfo
{
	public List<ActivityItem> Activities = new List<ActivityItem>();
	public Dictionary<RedDotType, IdipActType> RedDotActTypes = new Dictionary<RedDotType, IdipActType>();

	public bool IsIdipActRedType(RedDotType redDotType)
	{
		return RedDotActTypes.ContainsKey(redDotType);
	}

	public IdipActType GetActTypeByRedDotType(RedDotType redDotType)
	{
		IdipActType actType;
		return RedDotActTypes.TryGetValue(redDotType, out actType) ? actType : IdipActType.IdipActType_None;
	}

	public List<ActivityItem> GetActsByType(IdipActType actType)
	{
		return Activities.FindAll(act => act.ActType == actType);
	}
}
