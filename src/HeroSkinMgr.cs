using JALBEREN;
using Moba;
using MobaResDBMeta;

/// <summary>
/// The hero skins: which hero a skin belongs to, its name, and whether the player owns a hero.
/// </summary>
public class HeroSkinMgr
{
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

	public static bool HasHeroById(int heroID)
	{
		return HeroCache.GetHeroSeverDataByID(heroID) != null;
	}
}
