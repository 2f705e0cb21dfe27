using System.Collections.Generic;
using MobaResDBMeta;

/// <summary>
/// The hero skins the player owns.
/// </summary>
public class HeroSkinMgr
{
	public static HashSet<int> m_ownSkins = new HashSet<int>();

	public static string GetSkinDisplayName(HeroSkinDesc skin)
	{
		return skin != null ? JALBEREN.GameDataMgr.GetDBString(skin.szSkinName, false) : string.Empty;
	}

	public static bool IsPlayerHaveSkin(int skinID)
	{
		return m_ownSkins.Contains(skinID);
	}
}
