/*
 * The join response carries the room id, key, member id and up to 8 access address and port pairs;
 * the team notify maps up to 10 member ids to role ids.
 */
namespace MOBAProtocol
{
	// The team voice room: joining it, its members, and the player's speaker and mic state.
	public class CSJoinVoipRoomReq : ProtoData
	{
		public ulong ullRoleID;
		public ulong ullRoomID;
	}

	public class CSVoipAccess : ProtoData
	{
		public uint dwIP;
		public uint dwPort;
	}

	public class CSPlayerVoipInfo : ProtoData
	{
		public ulong ullRoomID;
		public ulong ullRoomKey;
		public uint dwMemberID;
		public ushort wAccessIpCount;
		/// <summary>
		/// All 8 access entries exist from the start; wAccessIpCount is a separate field and does
		/// not resize the array.
		/// </summary>
		public CSVoipAccess[] astAccessList = NewArray<CSVoipAccess>(8);
	}

	public class CSJoinVoipRoomRes : ProtoData
	{
		public CSPlayerVoipInfo stVoipInfo = new CSPlayerVoipInfo();
	}

	public class CSPlayerMemberID : ProtoData
	{
		public uint dwMemberID;
		public ulong ullRoleID;
	}

	public class CSTeamInfoNotify : ProtoData
	{
		public byte bMemberNum;
		public CSPlayerMemberID[] astMember = NewArray<CSPlayerMemberID>(10);
	}

	public class CSReportVoipInfoReq : ProtoData
	{
		public ulong ullRoleID;
		public ulong ullRoomID;
		public byte bStatus;
		public byte bStatus2;
	}
}
