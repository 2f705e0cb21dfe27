/*
 * A player's battle info: rank achievement, a PvP room with its match type, and a PvE room with
 * its mainland id and a 128-byte URL buffer.
 */
namespace MOBAProtocol
{
	public class PVPInfoCS : ProtoData
	{
		public ulong ullRoomID;
		public byte bPlayType;
		public int iMatchType;
	}

	public class PVEInfoCS : ProtoData
	{
		public ulong ullRoomID;
		public byte bPlayType;
		public int iMainlandID;
		public byte[] szUrl = new byte[128];
	}

	public class CSPeraonalRankInfo : ProtoData
	{
		public PvpAchievementInfoCS stAchievementInfo = new PvpAchievementInfoCS();
	}

	public class PlayerBattleInfoCS : ProtoData
	{
		public CSPeraonalRankInfo stPeraonalRankInfo = new CSPeraonalRankInfo();
		public PVPInfoCS stPVPInfo = new PVPInfoCS();
		public PVEInfoCS stPVEInfo = new PVEInfoCS();
	}
}
