using System.Collections.Generic;

/// <summary>
/// The hero skins the player owns.
/// </summary>
public class HeroSkinMgr
{
	public static HashSet<int> m_ownSkins = new HashSet<int>();

	public static bool IsPlayerHaveSkin(int skinID)
	{
		return m_ownSkins.Contains(skinID);
	}
}
