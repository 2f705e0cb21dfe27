/*
 * Battle-server responses and notifies: CSBattlesvrRes pairs a CSBattleCookie and an error code
 * with CSBattlesvrResUnion, which holds one instance per member. Each class here derives from
 * ProtoData. Calling construct() on the outer object swaps every nested member, down to the fixed
 * arrays, for a freshly built one. The union has no selector field of its own, so nothing in these
 * classes records which member carries data. Several message types have no fields and only fill a
 * slot.
 */
namespace MOBAProtocol
{
	public class CSBattlesvrRes : ProtoData
	{
		public CSBattleCookie stCookie = new CSBattleCookie();
		/// <summary>
		/// iErrCode sits beside stRes rather than inside any union member, so it can be read
		/// whatever message the union carries.
		/// </summary>
		public int iErrCode;
		public CSBattlesvrResUnion stRes = new CSBattlesvrResUnion();
	}

	/// <summary>
	/// Every member is allocated when the union is built, so a handler can fill any of them without
	/// a null check. construct() on the union allocates all of them again, including the nested
	/// PvpBattleStatistic of stMatchEndNotify.
	/// </summary>
	public class CSBattlesvrResUnion : ProtoData
	{
		public CSMatchStartNotify stMatchStartNotify = new CSMatchStartNotify();
		public CSMatchEndNotify stMatchEndNotify = new CSMatchEndNotify();
		public CSReportIDSwitchNotify stReportIDSwitchNotify = new CSReportIDSwitchNotify();
		public CSSkillMoveNotify stSkillMoveNotify = new CSSkillMoveNotify();
		public CSJinglingSpellNotify stJinglingSpellNotify = new CSJinglingSpellNotify();
		public CSFlashMoveNotify stFlashMoveNotify = new CSFlashMoveNotify();
		public CSSplitNotify stSplitNotify = new CSSplitNotify();
		public CSSpellOpNotify stSpellOpNotify = new CSSpellOpNotify();
		public CSBattleSeqNotify stBattleSeqNoitfy = new CSBattleSeqNotify();
		/// <summary>
		/// stRoomTeamRes carries a CSMatchReadyRes from CSTeam.cs: two CSTeam entries with five
		/// player slots each.
		/// </summary>
		public CSMatchReadyRes stRoomTeamRes = new CSMatchReadyRes();
		public CSEnterViewRes stEnterViewRes = new CSEnterViewRes();
		public CSAttrChangeNotify stAttrChangeNotify = new CSAttrChangeNotify();
		public CSMoveSpeedNotify stMoveSpeedNotify = new CSMoveSpeedNotify();
		public CSSpellBreakNotify stSpellBreakNotify = new CSSpellBreakNotify();
		public CSRevivalRes stRevivalRes = new CSRevivalRes();
		public CSPingRes stPingRes = new CSPingRes();
		public CSBattleStatics stBattleStatics = new CSBattleStatics();
		public CSBattleSimInfoNotify stBattleSimInfoNotify = new CSBattleSimInfoNotify();
		public CSBattleEventNotify stBattleEventNotify = new CSBattleEventNotify();
		public CSRTTSetClockRsp stRTTSetClockRsp = new CSRTTSetClockRsp();
		public CSRTTAdjustNotify stRTTAdjustNotify = new CSRTTAdjustNotify();
		public CSSpellLvlUpRes stSpellLvlUpRes = new CSSpellLvlUpRes();
		public CSBattleItemNotify stBattleItemNotify = new CSBattleItemNotify();
		public CSPlayerOnlineStatusNotify stOnlineStatusNotify = new CSPlayerOnlineStatusNotify();
		public CSAliveList stAliveListNotify = new CSAliveList();
		public CSGroupDeathNotify stGroupDeathNotify = new CSGroupDeathNotify();
		public CSHeroRevivalTimeNotify stHeroRevivalTimeNotify = new CSHeroRevivalTimeNotify();
		public CSWarmBattleInfoNotify stWarmBattleInfoNotify = new CSWarmBattleInfoNotify();
		public CSChallengeProgress stChallengeProgress = new CSChallengeProgress();
		public CSChallengeMapRes stChallengeMapRes = new CSChallengeMapRes();
		public CSLikePlayerRes stLikePlayerRes = new CSLikePlayerRes();
		public CSTriggerEventNotify stEventTriggerNotify = new CSTriggerEventNotify();
		public CSChallengeHeroDie stChallengeHeroDie = new CSChallengeHeroDie();
		public CSChallengeGroupDie stChallengeGroupDie = new CSChallengeGroupDie();
		public CSBattleCmdSignal stBattleCmdSignalNotify = new CSBattleCmdSignal();
		public CSMonsterIntegralNotify stMonsterIntegralNotify = new CSMonsterIntegralNotify();
		public CSActorDieDropNotify stActorDieDropNotify = new CSActorDieDropNotify();
		public CSPauseMatchRes stPauseMatchRes = new CSPauseMatchRes();
		public CSContinueMatchRes stContinueMatchRes = new CSContinueMatchRes();
		public CSRatingPointNotify stRatingPointNotify = new CSRatingPointNotify();
		public CSQuickSpawnNotify stQuickSpawnNotify = new CSQuickSpawnNotify();
		public CSPracticeCmdRes stPracticeCmdRes = new CSPracticeCmdRes();
	}

	public class CSMatchStartNotify : ProtoData
	{
		public ulong ullSyncTime;
	}

	public class CSMatchEndNotify : ProtoData
	{
		public byte bWinner;
		public int iEndReason;
		/// <summary>
		/// stBattleStatistic nests 2 camps of 5 PvpPlayerStatistic each, so one end notify holds 10
		/// player records, each with 18 ushort counters.
		/// </summary>
		public PvpBattleStatistic stBattleStatistic = new PvpBattleStatistic();
	}

	public class CSReportIDSwitchNotify : ProtoData
	{
		public ulong ullSpellFieldReportID;
	}

	public class CSSkillMoveNotify : ProtoData
	{
		public int iObjID;
		public int iSkillSeq;
		public int iSeq;
	}

	public class CSJinglingSpellNotify : ProtoData
	{
		public int iObjID;
		public int iSeq;
	}

	public class CSFlashMoveNotify : ProtoData
	{
		public int iObjID;
		public int iSkillSeq;
		public int iSeq;
	}

	public class CSSplitNotify : ProtoData
	{
		public int iObjID;
		/// <summary>
		/// iSeq is uint here while the other notifies use int, so comparing it with their iSeq or
		/// iServerSeq needs a cast; values above 2,147,483,647 do not fit an int.
		/// </summary>
		public uint iSeq;
	}

	public class CSSpellOpNotify : ProtoData
	{
		public int iObjID;
		public byte bSpellOp;
		public int iVirtualRoleID;
		public int iOldVirtualRoleID;
		public int iNewSpellID;
		public int iOldSpellID;
		public int iCDTime;
	}

	public class CSBattleSeqNotify : ProtoData
	{
		public int iObjID;
		public int iServerSeq;
	}

	public class CSEnterViewRes : ProtoData
	{
	}

	public class CSAttrChangeNotify : ProtoData
	{
	}

	public class CSMoveSpeedNotify : ProtoData
	{
		public int iObjID;
		public int iSpeed;
	}

	public class CSSpellBreakNotify : ProtoData
	{
		public int iObjID;
		public int iFlowSeqId;
	}

	public class CSRevivalRes : ProtoData
	{
	}

	public class CSPingRes : ProtoData
	{
		public int iInterTimeMS;
		public int iReserver;
	}

	public class CSBattleStatics : ProtoData
	{
	}

	public class CSBattleSimInfoNotify : ProtoData
	{
	}

	public class CSBattleEventNotify : ProtoData
	{
	}

	public class CSRTTSetClockRsp : ProtoData
	{
		public int iSec;
		public int iUsec;
	}

	public class CSRTTAdjustNotify : ProtoData
	{
		public int iDeviation;
	}

	public class CSSpellLvlUpRes : ProtoData
	{
	}

	public class CSBattleItemNotify : ProtoData
	{
	}

	public class CSPlayerOnlineStatusNotify : ProtoData
	{
		public ulong ullRoleID;
		public int iObjID;
		public int iStatus;
	}

	public class CSAliveList : ProtoData
	{
		public int iAliveNum;
		/// <summary>
		/// The array is always 64 long whatever iAliveNum holds; construct() replaces it with a new
		/// zeroed 64-slot array.
		/// </summary>
		public int[] AliveList = new int[64];
	}

	public class CSGroupDeathNotify : ProtoData
	{
		public int iGroupDeathCnt;
		public int iRevivalDiamond;
	}

	public class CSHeroRevivalTimeNotify : ProtoData
	{
	}

	public class CSWarmBattleInfoNotify : ProtoData
	{
		public int iIsWarmBattle;
		public int iNum;
	}

	public class CSChallengeProgress : ProtoData
	{
	}

	public class CSChallengeMapRes : ProtoData
	{
	}

	public class CSLikePlayerRes : ProtoData
	{
		public int iResult;
		public ulong ullPlayerID;
		public ulong ullLikePlayerID;
		public ulong ullAllLikeNum;
	}

	public class CSTriggerEventNotify : ProtoData
	{
		public int iEventNum;
		/// <summary>
		/// EventList has a fixed 8 slots, and its length does not follow iEventNum.
		/// </summary>
		public int[] EventList = new int[8];
	}

	public class CSChallengeHeroDie : ProtoData
	{
		public int iObjID;
		public int iConsumeMoney;
		public int iConsumeValue;
		public int iCurRevivalCnt;
		public int iMaxRevivalCnt;
		public int iTeamRevivalCnt;
	}

	public class CSChallengeGroupDie : ProtoData
	{
		public int iFailTime;
		public int iMaxRevivalCnt;
		public int iCurRevivalCnt;
		public int iConsumeMoney;
		public int iConsumeValue;
	}

	public class CSMonsterIntegralNotify : ProtoData
	{
		public int iChallengeIntegral;
		public int iComboCnt;
		public int iComboIntegral;
	}

	public class CreatureDropDataOneInfo : ProtoData
	{
		public uint dwID;
	}

	public class CreatureDropDataOne : ProtoData
	{
		public byte bType;
		public CreatureDropDataOneInfo stDropDataOne = new CreatureDropDataOneInfo();
	}

	public class CreatureDropData : ProtoData
	{
		public byte bDropNum;
		/// <summary>
		/// NewArray creates all 10 entries up front, so on a new object astDropData[i] is non-null
		/// for i from 0 to 9; bDropNum is a separate byte that does not size the array.
		/// </summary>
		public CreatureDropDataOne[] astDropData = NewArray<CreatureDropDataOne>(10);
	}

	public class CSActorDieDropNotify : ProtoData
	{
		public int iObjID;
		public CreatureDropData stDropData = new CreatureDropData();
	}

	public class CSPauseMatchRes : ProtoData
	{
		public int iTime;
	}

	public class CSContinueMatchRes : ProtoData
	{
		public int iReverse;
	}

	public class CSRatingTaskState : ProtoData
	{
	}

	public class CSRatingPointNotify : ProtoData
	{
		public CSRatingTaskState stPassStar = new CSRatingTaskState();
		public CSRatingTaskState stAdditionStar1 = new CSRatingTaskState();
		public CSRatingTaskState stAdditionStar2 = new CSRatingTaskState();
		public CSRatingTaskState stFailStar = new CSRatingTaskState();
	}

	public class CSQuickSpawnNotify : ProtoData
	{
		public uint iTimeOffset;
	}

	public class CSPracticeCmdRes : ProtoData
	{
	}
}
