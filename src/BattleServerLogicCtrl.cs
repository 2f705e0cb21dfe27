using MOBAProtocol;

/// <summary>
/// The match as the battle server set it up: the two teams, the match type and the results.
/// </summary>
public class BattleServerLogicCtrl
{
	public static CSTeam stTeamA;
	public static CSTeam stTeamB;
	public static CSTeamRoleSkill stTeamASkill;
	public static CSTeamRoleSkill stTeamBSkill;
	public static MATCH_TYPE matchType;
	public static object teamInfoData;
	public static CSAsyncArenaFinishRes finishAsyncBattleRes;
	public static ShareRankInfo shareRankInfo = new ShareRankInfo();

	public static bool IsInTeamA(ulong roleId)
	{
		if (stTeamA == null)
		{
			return false;
		}
		for (int i = 0; i < stTeamA.bPlayerNum; i++)
		{
			if (stTeamA.astPlayerList[i].ullRoleID == roleId)
			{
				return true;
			}
		}
		return false;
	}

	public static void InitMatchNameTable()
	{
	}

	public static void SendTeamQuit()
	{
		teamInfoData = null;
	}
}
