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

	public class PlayerBattleInfoCS : ProtoData
	{
		public PVPInfoCS stPVPInfo = new PVPInfoCS();
		public PVEInfoCS stPVEInfo = new PVEInfoCS();
	}
}
