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

	// The last PVP battle's result and the server's reply to its end.
	public static Moba.BattleResult PVPResult;
	public static CSFinishPvpBattleRes finishPvpBattleRes;

	// A rank's picture and material, by the name its row holds.
	public static UnityEngine.Texture LoadPic(byte[] name)
	{
		return ResProxy.Res.LoadImediately<UnityEngine.Texture2D>(TDRTools.byteToStr(name));
	}

	public static UnityEngine.Material LoadMaterial(byte[] name)
	{
		return ResProxy.Res.LoadImediately<UnityEngine.Material>(TDRTools.byteToStr(name) + "_mat");
	}

	// The highest rank whose experience the given experience reaches.
	public static MobaResDBMeta.PVPRankDesc GetCurRankDesc(int rankExp)
	{
		MobaResDBMeta.PVPRankDesc cur = null;
		foreach (MobaResDBMeta.PVPRankDesc desc in JALBEREN.CoreEntry.dataMgr.GetGameData<JALBEREN.DataKey1, MobaResDBMeta.PVPRankDesc>().dataTable.Values)
		{
			if (desc.iRankExp <= rankExp && (cur == null || desc.iRankExp > cur.iRankExp))
			{
				cur = desc;
			}
		}
		return cur;
	}

	public static void InitMatchNameTable()
	{
	}

	public static void SendTeamQuit()
	{
		teamInfoData = null;
	}
}
