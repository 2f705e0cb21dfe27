/*
 * Wire layouts for requests to the battle server: CSBattlesvrReq pairs a cookie with a union whose
 * iSelector says which of its request bodies is meant. Every body in the union is allocated when
 * the union is made, so only the selector distinguishes a stop from a path or ping request. Array
 * fields have fixed capacities set at construction, independent of the count fields beside them.
 */
namespace MOBAProtocol
{
	public class CSBattleCookie : ProtoData
	{
		public int iSubMsgID;
	}

	public class CSBattlesvrReq : ProtoData
	{
		/// <summary>
		/// The cookie's sub-message id travels beside the union in every battle request.
		/// </summary>
		public CSBattleCookie stCookie = new CSBattleCookie();
		public CSBattlesvrReqUnion stReq = new CSBattlesvrReqUnion();
	}

	public class CSBattlesvrReqUnion : ProtoData
	{
		/// <summary>
		/// Selects one body below; all the others remain allocated alongside it.
		/// </summary>
		public long iSelector;
		public CSStopReq stStopReq = new CSStopReq();
		public CSSkillMoveReq stSkillMoveReq = new CSSkillMoveReq();
		public CSJinglingSpellReq stJinglingSpellReq = new CSJinglingSpellReq();
		public CSFlashMoveReq stFlashMoveReq = new CSFlashMoveReq();
		public CSSplitReq stSplitReq = new CSSplitReq();
		public CSCallCopyHeroReq stCallCopyHeroReq = new CSCallCopyHeroReq();
		public CSTriggerPathFieldReq stTriggerPathFieldReq = new CSTriggerPathFieldReq();
		public CSTriggerCheckFieldReq stTriggerCheckFieldReq = new CSTriggerCheckFieldReq();
		public CSSpellHit stSpellHit = new CSSpellHit();
		public CSCallMoreMonsterReq stCallMoreMonsterReq = new CSCallMoreMonsterReq();
		public CSPathReq stPathReq = new CSPathReq();
		public CSEndMatchReq stEndMatchReq = new CSEndMatchReq();
		public CSSpellBreakReq stSpellBreakReq = new CSSpellBreakReq();
		public CSTriggerMagicFieldReq stTriggerMagicFieldReq = new CSTriggerMagicFieldReq();
		/// <summary>
		/// Entering and leaving a magic field both use CSTriggerMagicFieldReq, so only iSelector
		/// tells the two apart.
		/// </summary>
		public CSTriggerMagicFieldReq stLeaveMagicFieldReq = new CSTriggerMagicFieldReq();
		public CSPingReq stPingReq = new CSPingReq();
		public CSRevivalReq stRevivalReq = new CSRevivalReq();
		public CSRTTSetClockReq stRTTSetClockReq = new CSRTTSetClockReq();
		public CSSpellLvlUpReq stSpellLvlUpReq = new CSSpellLvlUpReq();
		public CSTriggerEventReq stTriggerEventReq = new CSTriggerEventReq();
		public CSBattleCmdSignal stBattleCmdSignalReq = new CSBattleCmdSignal();
		public CSTradeArmReq stTradeArmReq = new CSTradeArmReq();
		public CSTradeAttrReq stTradeAttrReq = new CSTradeAttrReq();
		public CSAddBuffReq stAddBuffReq = new CSAddBuffReq();
		public CSPraiseMemberReq stPraiseMemberReq = new CSPraiseMemberReq();
		public CSSyncChainStateReq stSyncChainStateReq = new CSSyncChainStateReq();
		public CSSyncTargetReq stSyncTargetReq = new CSSyncTargetReq();

		/// <summary>
		/// The parameterless construct() runs before the selector is set, so whatever it does
		/// cannot overwrite the selector.
		/// </summary>
		public void construct(long selector)
		{
			construct();
			iSelector = selector;
		}
	}

	/// <summary>
	/// Positions travel as three integer coordinates, not floats.
	/// </summary>
	public class CSPoint : ProtoData
	{
		public int iX;
		public int iY;
		public int iZ;
	}

	public class CSStopData : ProtoData
	{
		public long iSelector;

		/// <summary>
		/// Same pattern as the request union: the selector is set after the parameterless
		/// construct() runs.
		/// </summary>
		public void construct(long selector)
		{
			construct();
			iSelector = selector;
		}
	}

	public class CSStopReq : ProtoData
	{
		public int iObjID;
		public int iSeq;
		public int iReason;
		/// <summary>
		/// stStopData carries its own selector, separate from the union's.
		/// </summary>
		public CSStopData stStopData = new CSStopData();
		public CSPoint stCurrPos = new CSPoint();
	}

	public class CSSkillMoveReq : ProtoData
	{
		public int iObjID;
		public int iSeq;
		public int iSpellID;
		public int iSpeed;
		public int iTurnPoint;
		public int iUniqueId;
		public int iSkillSeq;
		public CSPoint stNextPoint = new CSPoint();
		public int iTotal;
		/// <summary>
		/// Holds 32 points whatever iTotal says; stNextPoint lies outside this array.
		/// </summary>
		public CSPoint[] astPoints = NewArray<CSPoint>(32);
	}

	public class CSJinglingSpellReq : ProtoData
	{
		public int iObjID;
		public int iHitObjID;
		public int iSpellResID;
		public int iSeq;
		public int iUniqueID;
		public int iPhase;
		public int iTargetNum;
		/// <summary>
		/// Twenty target slots are allocated regardless of iTargetNum.
		/// </summary>
		public int[] TargetID = new int[20];
	}

	public class CSFlashMoveReq : ProtoData
	{
		public int iObjID;
		public int iSpellID;
		public int iUniqueId;
		public int iSkillSeq;
		public int iSeq;
		public CSPoint stSrcPoint = new CSPoint();
		public CSPoint stDestPoint = new CSPoint();
	}

	public class CSSplitReq : ProtoData
	{
		public int iObjID;
		public int iSpellID;
		public int iSeq;
		public int iUniqueID;
		public int iPhase;
		public byte bSplitNum;
		/// <summary>
		/// Ten positions, with a byte count bSplitNum beside them.
		/// </summary>
		public CSPoint[] astSplitPos = NewArray<CSPoint>(10);
	}

	public class CSCallCopyHeroReq : ProtoData
	{
		public int iObjID;
		public int iTargetID;
		public int iSpellID;
		public int iSeq;
		public int iUniqueID;
		public int iPhase;
		public CSPoint stPos = new CSPoint();
	}

	public class CSTriggerPathFieldReq : ProtoData
	{
		public int iObjID;
		public int iBuffID;
		public int iTargetNum;
		/// <summary>
		/// Twenty slots, matching the other target lists in this file.
		/// </summary>
		public int[] TargetID = new int[20];
	}

	public class CSTriggerCheckFieldReq : ProtoData
	{
		public int iObjID;
		public int iBuffID;
		public byte bTriggerType;
	}

	public class CSSpellHit : ProtoData
	{
		public ulong ullRoomID;
		public int iSeq;
		public int iUniqueID;
		public int iObjID;
		public int iSpellID;
		public int iPhase;
		/// <summary>
		/// The target count is a byte here, where CSJinglingSpellReq and CSTriggerPathFieldReq use
		/// int.
		/// </summary>
		public byte bTargetNum;
		public int[] TargetID = new int[20];
	}

	public class CSCallMoreMonsterReq : ProtoData
	{
		public int iObjID;
		public int iSpellID;
		public int iSeq;
		public int iUniqueID;
		public int iPhase;
		public byte bMonsterNum;
		/// <summary>
		/// Ten position slots, the same capacity as astSplitPos.
		/// </summary>
		public CSPoint[] astMonsterPos = NewArray<CSPoint>(10);
	}

	public class CSPathReq : ProtoData
	{
		public int iObjID;
		public int iMoveReason;
		public int iSeq;
		public int iPointCnt;
		/// <summary>
		/// Sixteen slots, half the capacity of CSSkillMoveReq.astPoints; stNextPoint below is kept
		/// apart from them.
		/// </summary>
		public CSPoint[] astPoint = NewArray<CSPoint>(16);
		public CSPoint stNextPoint = new CSPoint();
	}

	public class CSEndMatchReq : ProtoData
	{
		public int iEndReason;
	}

	public class CSSpellBreakReq : ProtoData
	{
		public int iObjID;
		public int iFlowSeqId;
		public int iSeq;
		public int iSpellID;
	}

	public class CSTriggerMagicFieldReq : ProtoData
	{
		public int iObjID;
		public int iBuffID;
		public byte bTargetNum;
		/// <summary>
		/// Twenty target slots, with a byte count as in CSSpellHit.
		/// </summary>
		public int[] TargetID = new int[20];
	}

	public class CSPingReq : ProtoData
	{
		public int iReserver;
		public int iBackServer;
	}

	public class CSRevivalReq : ProtoData
	{
		public int iType;
		public int iObjID;
		public int iConsumeMoney;
		public int iConsumeValue;
	}

	public class CSRTTSetClockReq : ProtoData
	{
		public int iObjID;
		public int iSeq;
	}

	public class CSSpellLvlUpReq : ProtoData
	{
		public int iObjID;
		public int iSpellID;
		public int iCapIndex;
	}

	public class CSTriggerEvent : ProtoData
	{
		public int iEventType;
		public int iParam1;
		public int iParam2;
	}

	public class CSTriggerEventReq : ProtoData
	{
		public int iEventID;
		public int iEventNum;
		/// <summary>
		/// Eight event slots; iEventNum is an int, unlike the byte counts elsewhere.
		/// </summary>
		public CSTriggerEvent[] astEventList = NewArray<CSTriggerEvent>(8);
	}

	public class CSBattleCmdSignal : ProtoData
	{
		public int iSignalType;
		public int iTargetObjID;
		public int X;
		public int Y;
		/// <summary>
		/// Unlike the int object ids, the sender is a 64-bit role id.
		/// </summary>
		public ulong ullSendRoleID;
	}

	public class CSTradeArmReq : ProtoData
	{
		public byte bTradeType;
		public uint dwCheckMoney;
		public int iObjID;
		/// <summary>
		/// Here object ids are int while the arm id and sequence are unsigned.
		/// </summary>
		public uint dwArmID;
		public uint dwSeq;
	}

	public class CSTradeAttrReq : ProtoData
	{
		public byte bTradeType;
		public uint dwAttrArmID;
		public uint dwCheckMoney;
		public int iObjID;
	}

	public class CSAddBuffReq : ProtoData
	{
		public int iObjID;
		public int iBuffDescID;
	}

	public class CSPraiseMemberReq : ProtoData
	{
		public ulong ullPlayerID;
		/// <summary>
		/// No field in these layouts is bool; this flag is a byte too.
		/// </summary>
		public byte bIsSelfTeam;
	}
}
