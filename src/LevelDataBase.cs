using JALBEREN;

/// <summary>
/// Table lookups about the maps (mainlands).
/// </summary>
public static class LevelDataBase
{
	public static string GetMapName(int mainlandID)
	{
		MobaResDBMeta.MainlandDesc desc = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.MainlandDesc>(mainlandID);
		return desc != null ? desc.szName : string.Empty;
	}
}
