namespace MOBAProtocol
{
	public class CSRoleSkill : ProtoData
	{
		public int iSkillCnt;
		public int[] SkillList = new int[10];
	}

	public class PvpPlayerStatistic : ProtoData
	{
		public ulong ullRoleID;
		public int iTeamID;
		public int iHeroID;
		public int iMoney;
		public int iStatisticNum;
		public int[] StatisticData = new int[32];
		public uint dwArmNum;
		public byte bIsPassivePlay;
		public int[] ArmList = new int[10];
		public ushort wPlayerLevel;
		public ushort wHeroLevel;
		public CSRoleSkill stRoleSkill = new CSRoleSkill();
	}

	public class PvpCampStatistic : ProtoData
	{
		public int iCampID;
		public int iPlayerNum;
		public PvpPlayerStatistic[] astPlayerStatistic = NewArray<PvpPlayerStatistic>(5);
		public int iNameNum;
		public byte[][] aszRoleName = { new byte[64], new byte[64], new byte[64], new byte[64], new byte[64] };
	}

	public class PvpBattleStatistic : ProtoData
	{
		public int iWinCamp;
		public int iEndReason;
		public int iTime;
		public int iPvpType;
		public int iEndTime;
		public int iCampNum;
		public int iMatchType;
		public PvpCampStatistic[] astCampStatistic = NewArray<PvpCampStatistic>(3);
	}
}
