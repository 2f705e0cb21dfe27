using MOBAProtocol;

/// <summary>
/// Writes PVP messages into the log in readable form.
/// </summary>
public class PVPLogger
{
	public static string PrintCSMatchReadyRes(CSMatchReadyRes res)
	{
		return "TeamA " + res.stTeamA.bPlayerNum + " players, TeamB " + res.stTeamB.bPlayerNum + " players";
	}
}
