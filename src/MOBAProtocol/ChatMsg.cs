/*
 * Chat messages: a ChatBody holds a 512-byte content buffer plus a ChatExInfo, whose bType sits
 * beside a union of room and red-packet extras. Requests and notifies each pair a CSCookie
 * sub-message id with a body. ChatMsg and ChatSimpleMsg share one layout and differ only in the
 * name of the body field.
 */
namespace MOBAProtocol
{
	public enum CS_SUB_MSGID_CHAT
	{
		CS_SUB_MSGID_CHAT_NORMAL_REQ = 1,
		CS_SUB_MSGID_CHAT_RED_PACKET_REQ = 2,
		CS_SUB_MSGID_CHAT_SIM_NOTIFY_CLIENT = 3,
	}

	public class CSCookie : ProtoData
	{
		public int iSubMsgID;
	}

	public class ChatExInfoRoom : ProtoData
	{
		public ulong ullRoomID;
		public int iMainlandID;
		public byte bPlayType;
		public byte bMatchType;
		public byte bIsRoom;
		public ulong ullTeamID;
	}

	public class ChatExInfoRedPacket : ProtoData
	{
		public int iMoneyNum;
		public ushort wReceviceNum;
		public byte bMoneyType;
	}

	public class ChatExInfoUnion : ProtoData
	{
		/// <summary>
		/// On a new object both members are allocated, so reading the one that does not apply
		/// returns zeros rather than throwing.
		/// </summary>
		public ChatExInfoRoom stRoom = new ChatExInfoRoom();
		public ChatExInfoRedPacket stRedPacket = new ChatExInfoRedPacket();
	}

	public class ChatExInfo : ProtoData
	{
		public byte bType;
		public ulong ullSequenceID;
		public ChatExInfoUnion stExinfo = new ChatExInfoUnion();
	}

	public class ChatBody : ProtoData
	{
		/// <summary>
		/// szContent is always 512 bytes and starts all zeros; its length does not change with the
		/// message.
		/// </summary>
		public byte[] szContent = new byte[512];
		public ChatExInfo stExInfo = new ChatExInfo();
	}

	public class ChatMsg : ProtoData
	{
		public ulong ullSenderId;
		public byte[] szSenderName = new byte[64];
		public int iSequence;
		public byte bPlatVip;
		public byte bGameVip;
		public uint dwSendTime;
		public ChatBody stChatBody = new ChatBody();
	}

	public class ChatSimpleMsg : ProtoData
	{
		public ulong ullSenderId;
		public byte[] szSenderName = new byte[64];
		public int iSequence;
		public byte bPlatVip;
		public byte bGameVip;
		public uint dwSendTime;
		/// <summary>
		/// This has the same fields as ChatMsg, but the body is named stChatSimpleBody and the two
		/// types are unrelated, so converting between them means copying fields one by one.
		/// </summary>
		public ChatBody stChatSimpleBody = new ChatBody();
	}

	public class ChatNormalReq : ProtoData
	{
		public ulong ullReceiverId;
		public byte bNeedName;
		public byte bChatType;
		public int iMsgId;
		public ChatBody stChatBody = new ChatBody();
	}

	public class CSChatReqBody : ProtoData
	{
		public ChatNormalReq stChatNormalReq = new ChatNormalReq();
		/// <summary>
		/// The red-packet request reuses ChatNormalReq, so both members have the same fields.
		/// </summary>
		public ChatNormalReq stChatRedPacketReq = new ChatNormalReq();
	}

	public class CSChatReq : ProtoData
	{
		public CSCookie stCookie = new CSCookie();
		public CSChatReqBody stReqBody = new CSChatReqBody();
	}

	public class ChatRedPacketRes : ProtoData
	{
		public int iRetCode;
	}

	public class CSChatResBody : ProtoData
	{
		public ChatRedPacketRes stChatRedPacketRes = new ChatRedPacketRes();
	}

	public class CSChatRes : ProtoData
	{
		public CSChatResBody stResBody = new CSChatResBody();
	}

	public class CSChatMsgNotify : ProtoData
	{
		public byte bChatType;
		public byte bMsgNum;
		/// <summary>
		/// Up to 10 messages per notify; all 10 ChatMsg objects are created up front whatever
		/// bMsgNum holds.
		/// </summary>
		public ChatMsg[] astChatMsg = NewArray<ChatMsg>(10);
	}

	public class CSChatNotifyBody : ProtoData
	{
		public CSChatMsgNotify stChatMsgNotify = new CSChatMsgNotify();
	}

	public class CSChatNotify : ProtoData
	{
		public CSCookie stCookie = new CSCookie();
		public CSChatNotifyBody stNotifyBody = new CSChatNotifyBody();
	}
}
