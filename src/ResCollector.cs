using System.Collections.Generic;
using Moba;

/// <summary>
/// Gathers the resources a battle will load, so they can be loaded before it starts.
/// </summary>
public class ResCollector
{
	public enum ResType
	{
		Prefab = 0,
		Texture = 1,
		Audio = 2,
	}

	public class ResInfo
	{
		public string path;
		public ResType type;
		public BattleTeamType team;
		public int skinId;
		public int count;
	}

	public List<ResInfo> resList = new List<ResInfo>();

	public void AddResource(string path, ResType type, BattleTeamType team, int skinId, int count)
	{
		for (int i = 0; i < resList.Count; i++)
		{
			if (resList[i].path == path && resList[i].type == type)
			{
				if (resList[i].count < count)
				{
					resList[i].count = count;
				}
				return;
			}
		}
		resList.Add(new ResInfo { path = path, type = type, team = team, skinId = skinId, count = count });
	}
}
