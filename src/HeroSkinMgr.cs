using System.Collections.Generic;
using JALBEREN;
using Moba;
using MobaResDBMeta;

/// <summary>
/// The hero skins: which hero a skin belongs to, its name, and whether the player owns a hero
/// or a skin.
/// </summary>
public class HeroSkinMgr
{
	public static HashSet<int> m_ownSkins = new HashSet<int>();

	public static int GetHeroIdBySkinId(int skinID)
	{
		HeroSkinDesc skin = CoreEntry.dataMgr.GetGameData<HeroSkinDesc>(skinID);
		return skin != null ? skin.iHeroID : 0;
	}

	public static string GetSkinNameByID(int skinID)
	{
		HeroSkinDesc skin = CoreEntry.dataMgr.GetGameData<HeroSkinDesc>(skinID);
		return skin != null ? GameDataMgr.GetDBString(skin.szSkinName, false) : string.Empty;
	}

	public static string GetSkinDisplayName(HeroSkinDesc skin)
	{
		return skin != null ? GameDataMgr.GetDBString(skin.szSkinName, false) : string.Empty;
	}

	public static bool IsPlayerHaveSkin(int skinID)
	{
		return m_ownSkins.Contains(skinID);
	}

	public static bool HasHeroById(int heroID)
	{
		return HeroCache.GetHeroSeverDataByID(heroID) != null;
	}
}
