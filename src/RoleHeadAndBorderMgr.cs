using JALBEREN;
using MobaResDBMeta;

/// <summary>
/// The player's head portraits and borders, from the border table.
/// </summary>
public class RoleHeadAndBorderMgr
{
	public static HeadBoderDec GetBorderInfo(int borderID)
	{
		return CoreEntry.dataMgr.GetGameData<HeadBoderDec>(borderID);
	}
}
