/*
 * Messages for a player's PvP result records: fetching the saved lists, saving or unsaving one
 * record, and a notify that pushes one updated record with one hero's win and loss counts.
 */
namespace MOBAProtocol
{
	public enum PVP_MATCH_TYPE
	{
		PVP_MATCH_TYPE_NORMAL = 0,
		PVP_MATCH_TYPE_RANKING = 1,
	}

	public class PVPHeroPerformanceOne : ProtoData
	{
		public ushort wHeroID;
		public uint dwSucceedNum;
		public uint dwFailNum;
	}

	public class CSHeroPerformanceInfo : ProtoData
	{
		public ushort wHeroNum;
		public PVPHeroPerformanceOne[] astHeroPerformance = NewArray<PVPHeroPerformanceOne>(100);
	}

	public class PvpBattleStatisticOneCS : ProtoData
	{
		public byte bIsSaved;
		public int iMatchType;
		public int iMainlandID;
		public int iScore;
		public PvpBattleStatistic stBattleStatistic = new PvpBattleStatistic();
	}

	/// <summary>
	/// The two record arrays give 40 PvpBattleStatisticOneCS slots, each nesting 2 camps of 5
	/// players, so a new instance allocates 400 PvpPlayerStatistic objects. The 100-slot hero list
	/// appears twice: once directly and once inside stPersonalRankHeroInfo.
	/// </summary>
	public class CSGetPvpResultRecordRes : ProtoData
	{
		public byte bNum;
		public PvpBattleStatisticOneCS[] astRecord = NewArray<PvpBattleStatisticOneCS>(20);
		public ushort wHeroNum;
		public PVPHeroPerformanceOne[] astHeroPerformance = NewArray<PVPHeroPerformanceOne>(100);
		public CSHeroPerformanceInfo stPersonalRankHeroInfo = new CSHeroPerformanceInfo();
		public byte bPersonalRankNum;
		public PvpBattleStatisticOneCS[] astPersonalRankRecord = NewArray<PvpBattleStatisticOneCS>(20);
	}

	public class CSSavePvpResultRecordReq : ProtoData
	{
		public int iIsSave;
		public int iRecordID;
		public int iMatchType;
	}

	public class CSSavePvpResultRecordRes : ProtoData
	{
		public int iIsSave;
		public int iRecordID;
		public int iMatchType;
	}

	public class CSPvpResultRecordUpdateNotify : ProtoData
	{
		public PvpBattleStatisticOneCS stRecordInfo = new PvpBattleStatisticOneCS();
		public PVPHeroPerformanceOne stHeroPerformance = new PVPHeroPerformanceOne();
	}
}
