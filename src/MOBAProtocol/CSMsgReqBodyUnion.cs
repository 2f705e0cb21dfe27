/*
 * The client's request body: one union holding an instance of each request type it lists, with
 * iSelector recording which one is meant. construct(selector) resets every member through
 * ProtoData.construct() and then stores the selector. The CSMsgID overload only casts to long and
 * forwards.
 */
namespace MOBAProtocol
{
	public class CSMsgReqBodyUnion : ProtoData
	{
		/// <summary>
		/// A freshly built union holds 0 here, so construct() on its own resets the selector to 0.
		/// </summary>
		public long iSelector;
		public CSHeartBeatReq stHeartBeatReq = new CSHeartBeatReq();
		public CSBattlesvrReq stBattlesvrReq = new CSBattlesvrReq();
		public CSReportCheatReq stReportCheatReq = new CSReportCheatReq();
		public CSClientTlogDataReq stClientTlogDataReq = new CSClientTlogDataReq();
		public CSFinishPvpBattleReq stFinishPvpBattleReq = new CSFinishPvpBattleReq();
		public CSAsyncArenaEnterReq stAsyncArenaEnterReq = new CSAsyncArenaEnterReq();
		public CSAwardBoxDrawReq stAwardBoxDrawReq = new CSAwardBoxDrawReq();
		public CSShopMallBuyWareReq stBuyWareReq = new CSShopMallBuyWareReq();
		public CSOpenRandomValueGiftReq stOpenRandomValueGiftReq = new CSOpenRandomValueGiftReq();
		public CSGoodsExchangeReq stGoodsExchangeReq = new CSGoodsExchangeReq();
		/// <summary>
		/// CSFetchMailAcceReq is not a ProtoData, yet construct() still replaces this member with a
		/// new instance, because the reset copies every public field from a fresh union.
		/// </summary>
		public CSFetchMailAcceReq stFetchMailAcceReq = new CSFetchMailAcceReq();
		public CSGetRedDotReq stGetRedDotReq = new CSGetRedDotReq();
		public CSClearRedDotReq stClearRedDotReq = new CSClearRedDotReq();
		public CSJoinVoipRoomReq stJoinVoipRoomReq = new CSJoinVoipRoomReq();
		public CSReportVoipInfoReq stReportVoipInfoReq = new CSReportVoipInfoReq();
		public CSRandNameReq stRandNameReq = new CSRandNameReq();
		public CSChangeNameReq stChangeNameReq = new CSChangeNameReq();
		public CSQueryPlayerSimRoleReq stQueryPlayerSimRoleReq = new CSQueryPlayerSimRoleReq();
		public CSSavePvpResultRecordReq stSavePvpResultRecordReq = new CSSavePvpResultRecordReq();
		public CSChatReq stChatReq = new CSChatReq();
		public CSLeagueGetDetailReq stLeagueGetDetailReq = new CSLeagueGetDetailReq();
		public CSLeagueRedPacketStateReq stLeagueRedPacketStateReq = new CSLeagueRedPacketStateReq();
		public CSLeagueRoomStateReq stLeagueRoomStateReq = new CSLeagueRoomStateReq();
		public CSUpdateBeginerGuideDataReq stUpdateBeginerGuideDataReq = new CSUpdateBeginerGuideDataReq();
		public CSRecordGuideStepReq stRecordGuideStepReq = new CSRecordGuideStepReq();
		public CSClientRewardReq stClientRewardReq = new CSClientRewardReq();
		public CSChangeLogoReq stChangeLogoReq = new CSChangeLogoReq();

		public void construct(long selector)
		{
			// The reset must come first: it copies iSelector from a freshly built union, which is
			// 0, so a selector set before it would be lost. For construct(5), the fields are
			// rebuilt, iSelector is briefly 0, and then it becomes 5.
			construct();
			iSelector = selector;
		}

		public void construct(CSMsgID selector)
		{
			construct((long)selector);
		}
	}

	public class CSHeartBeatReq : ProtoData
	{
		public uint dwClientTime;
	}

	public class CSReportCheatReq : ProtoData
	{
		public ulong ullRoleID;
		public byte bType;
		/// <summary>
		/// szReason is a fixed 256-byte buffer; the text is written into it as bytes, and the array
		/// stays 256 long whatever the reason's length.
		/// </summary>
		public byte[] szReason = new byte[256];
		public ulong ullRoomID;
	}

	public class CSClientTlogDataReq : ProtoData
	{
		public byte bType;
		public byte bParamNum;
		public int[] ParamList = new int[10];
	}

	public class CSFinishPvpBattleReq : ProtoData
	{
	}

	public class CSAsyncArenaEnterReq : ProtoData
	{
		public ushort wMainlandID;
		public byte bPlayType;
		public ulong ullEnemyRoleID;
	}
}
