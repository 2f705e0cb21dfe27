/*
 * League chat history and state queries: a response with up to 50 full ChatMsg entries plus
 * separate red-packet and room records, and request/response pairs for red-packet states and a
 * room's status.
 */
namespace MOBAProtocol
{
	public class LeagueRedPacketRecord : ProtoData
	{
		public ushort wRedPacketNum;
		public ChatSimpleMsg[] astRedPacket = NewArray<ChatSimpleMsg>(25);
	}

	public class LeagueRoomRecord : ProtoData
	{
		public ushort wRoomNum;
		public ChatSimpleMsg[] astRomm = NewArray<ChatSimpleMsg>(5);
	}

	public class LeagueExChatRecord : ProtoData
	{
		public LeagueRedPacketRecord stRedPacketRecord = new LeagueRedPacketRecord();
		public LeagueRoomRecord stRoomRecord = new LeagueRoomRecord();
	}

	public class CSLeagueGetChatRecordRes : ProtoData
	{
		public ushort wRecordNum;
		/// <summary>
		/// A new response holds 80 ChatBody objects (50 here, 25 red-packet, 5 room), each with a
		/// 512-byte content buffer: 80 × 512 = 40,960 bytes before any data is written.
		/// </summary>
		public ChatMsg[] astRecord = NewArray<ChatMsg>(50);
		public LeagueExChatRecord stExChatRecord = new LeagueExChatRecord();
	}

	public class LeagueRedPacketSimInfoOne : ProtoData
	{
		public ulong ullRedPacketID;
		public byte bState;
		public ushort wReceiverNum;
	}

	public class CSLeagueGetDetailReq : ProtoData
	{
		public ulong ullLeagueID;
	}

	public class CSLeagueRedPacketStateReq : ProtoData
	{
		public ulong ullLeagueID;
		public byte bNum;
		/// <summary>
		/// The request has room for 25 ids, the same size as astRedPacket in the response.
		/// </summary>
		public ulong[] RedPacketID = new ulong[25];
	}

	public class CSLeagueRedPacketStateRes : ProtoData
	{
		public byte bNum;
		public LeagueRedPacketSimInfoOne[] astRedPacket = NewArray<LeagueRedPacketSimInfoOne>(25);
	}

	public class CSLeagueRoomStateReq : ProtoData
	{
		public ulong ullTeamID;
		public ulong ullRoomID;
	}

	public class CSLeagueRoomStateRes : ProtoData
	{
		public ulong ullRoomID;
		public byte bStatus;
	}
}
