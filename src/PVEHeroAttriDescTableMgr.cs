using JALBEREN;
using MobaResDBMeta;

/// <summary>
/// The names the hero screens show for attributes, from the attribute table.
/// </summary>
public class PVEHeroAttriDescTableMgr
{
	// An attribute the table has no name for shows its id.
	public static string GetHeroAttriDesc(Moba.AttrType type)
	{
		PVEHeroAttriDesc desc = CoreEntry.dataMgr.GetGameData<PVEHeroAttriDesc>((int)type);
		return desc != null ? desc.szName : ((int)type).ToString();
	}
}
