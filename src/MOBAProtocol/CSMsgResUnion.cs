/*
 * Server-to-client messages: CSMsgResUnion wraps CSMsgResOK, which pairs a CSMsgHead (message id,
 * sub id, error code) with CSMsgResBody, a body holding one instance of each response type it
 * lists. The body itself has no selector field. Building a body allocates every nested response at
 * once, including the large PvP record and battle-server members.
 */
namespace MOBAProtocol
{
	public class CSMsgResUnion : ProtoData
	{
		public CSMsgResOK stResOK = new CSMsgResOK();
	}

	public class CSMsgHead : ProtoData
	{
		public int iMsgID;
		public int iSubMsgID;
		public int iErrCode;
	}

	public class CSMsgResOK : ProtoData
	{
		public CSMsgHead stHead = new CSMsgHead();
		public CSMsgResBody stBody = new CSMsgResBody();
	}

	public class CSMsgResBody : ProtoData
	{
		/// <summary>
		/// Because every member is built eagerly, a new CSMsgResBody also builds the 400
		/// PvpPlayerStatistic objects of stGetPvpResultRecordRes and the whole CSBattlesvrResUnion;
		/// construct() on the body does the same work again.
		/// </summary>
		public CSHeartBeatRes stHeartBeatRes = new CSHeartBeatRes();
		public CSLoginRes stLoginRes = new CSLoginRes();
		public CSBattlesvrRes stBattlesvrRes = new CSBattlesvrRes();
		public CSReportCheatRes stReportCheatRes = new CSReportCheatRes();
		public CSSummonerSkillNotify stSummonerSkillNotify = new CSSummonerSkillNotify();
		public CSAsyncArenaEnterRes stAsyncArenaEnterRes = new CSAsyncArenaEnterRes();
		public CSAsyncArenaFinishRes stAsyncArenaFinishRes = new CSAsyncArenaFinishRes();
		public CSFinishPvpBattleRes stFinishPvpBattleRes = new CSFinishPvpBattleRes();
		public DrawPriceInfoRes stAwardBoxInfoRes = new DrawPriceInfoRes();
		public CSDrawAwardBoxResultRes stAwardBoxDrawRes = new CSDrawAwardBoxResultRes();
		public CSGetShopMallListRes stGetShopMallListRes = new CSGetShopMallListRes();
		public CSShopMallBuyWareRes stShopMallBuyWareRes = new CSShopMallBuyWareRes();
		public CSOpenRandomValueGiftRes stOpenRandomValueGiftRes = new CSOpenRandomValueGiftRes();
		public CSGoodsExchangeRes stGoodsExchangeRes = new CSGoodsExchangeRes();
		public CSGetActivityListRes stGetActivityListRes = new CSGetActivityListRes();
		/// <summary>
		/// construct() on the body swaps in a new CSGetMailListRes whose 100 mail slots are null
		/// again.
		/// </summary>
		public CSGetMailListRes stGetMailListRes = new CSGetMailListRes();
		public CSFetchMailAcceRes stFetchMailAcceRes = new CSFetchMailAcceRes();
		public CSGetRedDotRes stGetRedDotRes = new CSGetRedDotRes();
		public CSJoinVoipRoomRes stJoinVoipRoomRes = new CSJoinVoipRoomRes();
		public CSTeamInfoNotify stTeamInfoNotify = new CSTeamInfoNotify();
		public CSRandNameRes stRandNameRes = new CSRandNameRes();
		public CSChangeNameRes stChangeNameRes = new CSChangeNameRes();
		public CSPlayerSimRoleRes stPlayerSimRoleRes = new CSPlayerSimRoleRes();
		public CSGetPvpResultRecordRes stGetPvpResultRecordRes = new CSGetPvpResultRecordRes();
		public CSSavePvpResultRecordRes stSavePvpResultRecordRes = new CSSavePvpResultRecordRes();
		public CSPvpResultRecordUpdateNotify stPvpResultRecordUpdateNotify = new CSPvpResultRecordUpdateNotify();
		public CSChatRes stChatRes = new CSChatRes();
		public CSChatNotify stChatNotify = new CSChatNotify();
		public CSLeagueRedPacketStateRes stLeagueRedPacketStateRes = new CSLeagueRedPacketStateRes();
		public CSLeagueRoomStateRes stLeagueRoomStateRes = new CSLeagueRoomStateRes();
	}

	public class CSHeartBeatRes : ProtoData
	{
		public byte bPvpMapFlag;
	}

	public class CSLoginRes : ProtoData
	{
		public ulong ullRoleID;
		public uint dwServerTime;
		public RoleAllCS stRoleAllInfo = new RoleAllCS();
		public byte bMoneyNum;
		/// <summary>
		/// Both lists are fixed: 4 money entries and 100 ware entries, all created up front.
		/// bMoneyNum and wWareNum are separate fields that do not size them.
		/// </summary>
		public MoneyOne[] astMoneyList = NewArray<MoneyOne>(4);
		public ushort wWareNum;
		public BagWareOneCS[] astWareList = NewArray<BagWareOneCS>(100);
		public PvpAchievementInfoCS stPvpAchievementInfo = new PvpAchievementInfoCS();
	}

	public class CSReportCheatRes : ProtoData
	{
		public byte bResult;
	}

	public class CSSummonerSkillNotify : ProtoData
	{
		public byte bSkillNum;
		public int[] SkillID = new int[10];
	}

	public class CSAsyncArenaEnterRes : ProtoData
	{
		public ulong ullRoomID;
		public byte bPlayType;
		public ushort wMainlandID;
		/// <summary>
		/// szPvpUrl is a fixed 128-byte buffer, the same size as szUrl in PVEInfoCS.
		/// </summary>
		public byte[] szPvpUrl = new byte[128];
	}

	public class CSAsyncArenaFinishRes : ProtoData
	{
		public ushort wFightNum;
		public uint dwLastFightTime;
		public int iCurRank;
	}
}
