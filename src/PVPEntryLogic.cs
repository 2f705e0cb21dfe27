using MOBAProtocol;

/// <summary>
/// The PVP entry: the match mode the player picked.
/// </summary>
public class PVPEntryLogic
{
	public class PVPModeUIData
	{
		public MATCH_TYPE catalog;
	}

	public static PVPModeUIData pvpModeUIData;
}
