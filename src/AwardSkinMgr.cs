using System.Collections.Generic;

/// <summary>
/// The skins waiting to be shown to the player as awarded.
/// </summary>
public class AwardSkinMgr
{
	public Dictionary<uint, bool> dataCache = new Dictionary<uint, bool>();

	public void SetDataCache(uint skinID, bool show)
	{
		dataCache[skinID] = show;
	}
}
