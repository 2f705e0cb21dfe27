/*
 * Match statistics in three levels: a battle has 2 camps, each camp 5 players and 5 name buffers
 * of 32 bytes, and each player a counter array indexed by DataName. All arrays are created full
 * size when the object is built.
 */
namespace MOBAProtocol
{
	/// <summary>
	/// The statistics of a finished match: winner, reason, time and each camp's players.
	/// </summary>
	public class PvpBattleStatistic : ProtoData
	{
		public int iWinCamp;
		public int iEndReason;
		public int iTime;
		public int iPvpType;
		public int iEndTime;
		public int iCampNum;
		public int iMatchType;
		public PvpCampStatistic[] astCampStatistic = NewArray<PvpCampStatistic>(2);
	}

	public class PvpCampStatistic : ProtoData
	{
		public int iCampID;
		public int iPlayerNum;
		public PvpPlayerStatistic[] astPlayerStatistic = NewArray<PvpPlayerStatistic>(5);
		public int iNameNum;
		public byte[][] aszRoleName = NewNames(5, 32);

		/// <summary>
		/// Builds count separate zeroed buffers, so no two names share one array; for (5, 32) that
		/// is five 32-byte arrays.
		/// </summary>
		private static byte[][] NewNames(int count, int length)
		{
			byte[][] names = new byte[count][];
			for (int i = 0; i < count; i++)
			{
				names[i] = new byte[length];
			}
			return names;
		}
	}

	public class PvpPlayerStatistic : ProtoData
	{
		public ulong ullRoleID;
		public int iTeamID;
		public int iHeroID;
		public int iMoney;
		public int iStatisticNum;
		/// <summary>
		/// The array has DataName_Total slots, which is 18. Index it with the enum:
		/// StatisticData[(int)DataName.DataName_Death] is slot 3. Each entry holds 0 to 65535.
		/// </summary>
		public ushort[] StatisticData = new ushort[(int)DataName.DataName_Total];
		public PvpRoleSkill stRoleSkill = new PvpRoleSkill();
		public uint dwArmNum;
		public byte bIsPassivePlay;
		public uint[] ArmList = new uint[6];
		public ushort wPlayerLevel;
		public ushort wHeroLevel;
	}

	public class PvpRoleSkill : ProtoData
	{
		public int iSkillCnt;
		public int[] SkillList = new int[2];
	}

	public class CSArmDataOne : ProtoData
	{
		public uint dwArmID;
	}

	/// <summary>
	/// The entries of a player's statistics, by index; Total is their count.
	/// </summary>
	public enum DataName
	{
		DataName_Kill = 0,
		DataName_Assist,
		DataName_KillDog,
		DataName_Death,
		DataName_Money,
		DataName_DoubleKill,
		DataName_TripleKill,
		DataName_GodLike,
		DataName_MaxKill,
		DataName_Time,
		DataName_DamageToHero,
		DataName_DamageTaken,
		DataName_KillMonster,
		DataName_KillTower,
		DataName_FiveKill,
		DataName_FourKill,
		DataName_MVP,
		DataName_HeroSoul,
		/// <summary>
		/// Total must stay last: StatisticData's length comes from it, so a name added after it
		/// would index past the array.
		/// </summary>
		DataName_Total,
	}
}
