/*
 * Looks up the hero or skin row by id and hands its icon name to ItemResMgr.LoadItemRes along with
 * the texture and material callbacks. A skin's name goes through GameDataMgr.GetDBString first.
 */
using JALBEREN;
using MobaResDBMeta;

/// <summary>
/// Hero and skin head pictures, by the icon names their table rows hold.
/// </summary>
public class HeroResMgr
{
	public static void LoadHeroHead(int heroID, EntryTexture.TextureLoadFinish onTexture, ItemResMgr.MaterialLoadFinish onMaterial, bool isBig)
	{
		HeroDescCompress desc = CoreEntry.dataMgr.GetGameData<HeroDescCompress>(heroID);
		// When the row is missing, an empty icon name is passed on.
		ItemResMgr.LoadItemRes(desc != null ? desc.szIcon : string.Empty, onTexture, onMaterial);
	}

	public static void LoadHeroSkinHead(int skinID, EntryTexture.TextureLoadFinish onTexture, ItemResMgr.MaterialLoadFinish onMaterial, bool isBig)
	{
		HeroSkinDesc desc = CoreEntry.dataMgr.GetGameData<HeroSkinDesc>(skinID);
		ItemResMgr.LoadItemRes(desc != null ? GameDataMgr.GetDBString(desc.szIcon, false) : string.Empty, onTexture, onMaterial);
	}
}
