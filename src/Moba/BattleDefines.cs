/*
 * Collects the battle module's shared value types and numeric codes. Structs carry hero and team
 * creation data, scene spawn settings and sync records. Int-backed enums cover teams, results, win
 * conditions, trigger phases, Bev-prefixed AI states and commands, shop tabs and red-dot kinds,
 * and two delegates handle map presses and timer events. None of it holds state or runs logic; the
 * types only fix field layouts and the number behind each name. Several enums repeat identical
 * members under different type names, and four end in a MAX member equal to the count of members
 * before it.
 */
using ZennoNo;
using MOBAProtocol;
using UnityEngine;

namespace Moba
{
    /// <summary>
    /// Being a struct, assigning or passing it copies every field. A default instance has uniqId 0,
    /// roleId 0, skinId 0 and mapPos false.
    /// </summary>
    public struct BattleHeroCreationParams
    {
        public ulong uniqId;
        public int roleId;
        public uint skinId;
        public bool mapPos;
        public LogicVector3 birthPos;
        public CSViewOne heroData;
    }

    /// <summary>
    /// Values run 0 to 4, so an unset field of this type reads as EQUAL_TO_REFERENCE.
    /// </summary>
    public enum BattleRatingPointCheckType
    {
        EQUAL_TO_REFERENCE = 0,
        LESS_THAN_REFERENCE = 1,
        GREATER_THAN_REFERENCE = 2,
        LESS_EQUAL_THAN_REFERENCE = 3,
        GREATER_EQUAL_THAN_REFERENCE = 4,
    }

    /// <summary>
    /// RATINGSTATE_UNFINISHED is 0, so a freshly zeroed value reads as unfinished rather than
    /// finished or failed.
    /// </summary>
    public enum BattleRatingPointState
    {
        RATINGSTATE_UNFINISHED = 0,
        RATINGSTATE_FINISHED = 1,
        RATINGSTATE_FAILED = 2,
    }

    /// <summary>
    /// Unknown is 0, so a result that was never set stays apart from both RedWin and BlueWin.
    /// </summary>
    public enum BattleResultType
    {
        Unknown = 0,
        RedWin = 1,
        BlueWin = 2,
    }

    /// <summary>
    /// heroCount is stored apart from heros, and nothing here ties it to heros.Length. In a default
    /// instance heros is null, heroCount is 0 and teamType is TeamType_Red, because 0 maps to Red
    /// and not to InValid.
    /// </summary>
    public struct BattleTeamCreationParams
    {
        public BattleTeamType teamType;
        public int heroCount;
        public BattleHeroCreationParams[] heros;
    }

    /// <summary>
    /// InValid is -1 and the real teams start at 0. A zero-initialized field therefore reads as
    /// TeamType_Red, and InValid has to be assigned explicitly.
    /// </summary>
    public enum BattleTeamType
    {
        InValid = -1,
        TeamType_Red = 0,
        TeamType_Blue = 1,
        TeamType_White = 2,
    }

    /// <summary>
    /// It has the same members and values as PvcDeadTriggerPhase and PveSpawnTriggerPhase, but it
    /// is a separate type. Moving a value between them needs an explicit cast, which maps by
    /// number.
    /// </summary>
    public enum BattleTriggerPhase
    {
        TRIGGER_PHASE_START = 0,
        TRIGGER_PHASE_BERIGGER = 1,
        TRIGGER_PHASE_END = 2,
    }

    public enum BattleTriggerType
    {
        TRIGGER_EVENTTYPE_BATTLE = 0,
        TRIGGER_EVENTTYPE_BATTLEACTOR = 1,
    }

    /// <summary>
    /// Win is 0, so an unset BattleWinOrLose reads as Win, whereas BattleResultType uses 0 for
    /// Unknown.
    /// </summary>
    public enum BattleWinOrLose
    {
        Win = 0,
        Lose = 1,
        Draw = 2,
    }

    /// <summary>
    /// There are thirteen contiguous values from 0 to 12. The TIMEOUT_ members are not all
    /// adjacent: TIMEOUT_BUILDING through TIMEOUT_NONE are 6 to 9 and TIMEOUT_RESPOINT is 12, so a
    /// range test on 6..9 misses it.
    /// </summary>
    public enum BattleWinType
    {
        NONE = 0,
        TIME_OVER = 1,
        KILL_ALL = 2,
        KILL_BASE = 3,
        KILL_HEROCNT = 4,
        KILL_DOGFACECNT = 5,
        TIMEOUT_BUILDING = 6,
        TIMEOUT_MONEY = 7,
        TIMEOUT_KILL_HEROCNT = 8,
        TIMEOUT_NONE = 9,
        SURRENDER = 10,
        RESPOINT_STATISFY = 11,
        TIMEOUT_RESPOINT = 12,
    }

    /// <summary>
    /// Values are sparse. The BEGIN/END pairs mark the ranges 31 to 39 and 101 to 199, whose inner
    /// numbers have no member: casting 35 to this type is legal, but Enum.IsDefined returns false
    /// and ToString gives 35.
    /// </summary>
    public enum Battle_OTHER_SIGNALDEFINE
    {
        BATTLE_CMD_SAY_ATTACK = 22,
        BATTLE_CMD_SAY_PROTECT = 23,
        BATTLE_CMD_SAY_WARNING = 24,
        BATTLE_CMD_10V10_BEGIN = 31,
        BATTLE_CMD_10V10_END = 39,
        BATTLE_CMD_SIGNAL_INROOMBEGIN = 101,
        BATTLE_CMD_SIGNAL_INROOMEND = 199,
        BATTLE_CMD_SIGNAL_ATTACK = 300,
        BATTLE_CMD_SIGNAL_BACK = 301,
        BATTLE_CMD_SIGNAL_FATEATTACK = 302,
        BATTLE_CMD_SIGNAL_EYEDEAD = 303,
        BIGDRAGON_SPAWN = 10000,
        SMALLDRAGON_SPAWN = 10001,
    }

    /// <summary>
    /// Each level number is one above its value: BevAI_MODE_LVL3 is 2, so value + 1 gives the level
    /// in the name.
    /// </summary>
    public enum BevAI_LVL
    {
        BevAI_MODE_LVL1 = 0,
        BevAI_MODE_LVL2 = 1,
        BevAI_MODE_LVL3 = 2,
        BevAI_MODE_LVL4 = 3,
        BevAI_MODE_LVL5 = 4,
    }

    /// <summary>
    /// MAX is 7, the count of members before it, so it can size an array indexed by BASIC through
    /// COMMON_GROUP.
    /// </summary>
    public enum BevCondAttriType
    {
        BASIC = 0,
        COMMON_HERO = 1,
        COMMON_DOGFACE = 2,
        COMMON_TOWER = 3,
        COMMON_MONSTER = 4,
        COMMON_BOSS = 5,
        COMMON_GROUP = 6,
        MAX = 7,
    }

    /// <summary>
    /// It follows the same pattern: two members, then MAX = 2.
    /// </summary>
    public enum BevNodeAttriType
    {
        BASIC = 0,
        COMMON = 1,
        MAX = 2,
    }

    /// <summary>
    /// The error state is -1 and is listed last. 0 is k_BRS_Executing, so a zeroed status reads as
    /// executing, not finished or blocked.
    /// </summary>
    public enum BevRunningStatus
    {
        k_BRS_Executing = 0,
        k_BRS_Finish = 1,
        k_BRS_Blocked = 2,
        k_BRS_ERROR_Transition = -1,
    }

    /// <summary>
    /// The control types run 0 to 14 without gaps, and BEV_AUTO_MAX is 15, their count.
    /// </summary>
    public enum Bev_AIAutoControlType
    {
        BEV_AUTO_CASTSKILL = 0,
        BEV_AUTO_NORMALSKILL = 1,
        BEV_AUTO_SEEKPATH = 2,
        BEV_AUTO_SEEKTARGET = 3,
        BEV_AUTO_ESCAPE = 4,
        BEV_AUTO_TP = 5,
        BEV_AUTO_RESCUEBASE = 6,
        BEV_AUTO_FOLLOWTARGET = 7,
        BEV_AUTO_GARRISON = 8,
        BEV_AUTO_PVERESET = 9,
        BEV_AUTO_REBACKSPAWNPOS = 10,
        BEV_AUTO_CLOSEAUTOSKILL = 11,
        BEV_AUTO_LASTHIT = 12,
        BEV_AUTO_GANK = 13,
        BEV_AUTO_GANKESCAPE = 14,
        BEV_AUTO_MAX = 15,
    }

    public enum Bev_AIAutoHostMode
    {
        BEV_FULL_AUTO = 0,
        BEV_SEMI_AUTO = 1,
    }

    public enum Bev_AIVisualSeekMode
    {
        BEV_VISSEEKTARGET_NEARST = 0,
        BEV_VISSEEKTARGET_HP = 1,
    }

    public enum Bev_BoradCastType
    {
        BEVBORADCAST_ATTACK = 0,
        BEVBORADCAST_BEATTACK = 1,
        BEVBORADCAST_ENTERBATTLE = 2,
    }

    public enum Bev_Command
    {
        BEVCMD_NONE = 0,
        BEVCMD_MOVEPOS = 1,
        BEVCMD_CASTSKILL = 2,
        BEVCMD_SEEKCASTSKILLPOS = 3,
        BEVCMD_STOP_AUTOBATTLE = 4,
        BEVCMD_CLOSE_AUTOSKILL = 5,
    }

    public enum Bev_FollowTargetType
    {
        BEVFLOLLOW_PLAYER = 0,
        BEVFLOLLOW_CALLER = 1,
    }

    public enum Bev_HeroEscapeType
    {
        BEVESCAPE_LINE = 0,
        BEVESCAPE_GANK = 1,
        BEVESCAPE_PVE = 2,
    }

    public enum Bev_HeroFollowType
    {
        BEVFOLLOW_FRONT = 0,
        BEVFOLLOW_BACK = 1,
    }

    public enum Bev_SkillCastState
    {
        BEVSKILL_CAST_START = 0,
        BEVSKILL_CAST_DOING = 1,
        BEVSKILL_CAST_FINISHING = 2,
        BEVSKILL_CAST_ALL_FINISHED = 3,
    }

    public enum Bev_SkillSelectTargetType
    {
        BEVSKILL_TARGET_BATTLEACTOR = 0,
        BEVSKILL_TARGET_POINT = 1,
    }

    public enum BroadcastType
    {
        All = 0,
        MainUI = 1,
        Rank = 2,
        PVP = 3,
        Mall = 4,
        PVPMall = 5,
        Bag = 6,
        Challenge = 7,
        PVE = 8,
    }

    /// <summary>
    /// Values start at 1, so default(E_ParallelFinishCondition) is 0 and matches no member. A
    /// zero-initialized field equals neither k_PFC_OR nor k_PFC_AND until it is assigned.
    /// </summary>
    public enum E_ParallelFinishCondition
    {
        k_PFC_OR = 1,
        k_PFC_AND = 2,
    }

    /// <summary>
    /// Values also start at 1, so a zeroed value is not k_TNS_Ready.
    /// </summary>
    public enum E_TerminalNodeStaus
    {
        k_TNS_Ready = 1,
        k_TNS_Running = 2,
        k_TNS_Finish = 3,
    }

    public enum FastChatCommandType
    {
        Attack = 0,
        Defence = 1,
        Other = 2,
    }

    public enum GameType
    {
        SINGLE = 0,
        PVE = 1,
        PVP = 2,
        AsyncArena = 3,
        OB = 4,
        GameType_PVC = 5,
    }

    public enum GankStatu
    {
        None = 0,
        StartGank = 1,
        Escape = 2,
    }

    /// <summary>
    /// GuidePhaseType, PVCMobaPhaseType and PVPMobaPhaseType share members and values but are three
    /// types. Comparing or assigning across them needs casts.
    /// </summary>
    public enum GuidePhaseType
    {
        BattlePhaseReady = 0,
        BattlePhaseRunning = 1,
        BattlePhaseComplete = 2,
    }

    public enum LeaguePermission
    {
        Apply = 0,
        Setting = 1,
        Invite = 2,
        Dismiss = 3,
        Slogn = 4,
    }

    public enum MoveSeqState
    {
        Init = 0,
        Active = 1,
        Expire = 2,
    }

    public enum MoveType
    {
        Normal = 0,
        Attack = 1,
    }

    public enum OperationType
    {
        Default = 0,
        Single = 1,
        Area = 2,
        Dir = 3,
    }

    /// <summary>
    /// Values start at 1, so a default value of 0 names no member.
    /// </summary>
    public enum OptimitionType
    {
        ObjectPool_Encharge = 1,
        ResEffect_Pool_Num = 2,
        BattleDogface_Pool_Num = 3,
        ActorEventArgs_Pool = 4,
        BuffCache_Pool = 5,
        MiniMapRes_Pool = 6,
    }

    public enum PVCMobaPhaseType
    {
        BattlePhaseReady = 0,
        BattlePhaseRunning = 1,
        BattlePhaseComplete = 2,
    }

    public enum PVPMobaPhaseType
    {
        BattlePhaseReady = 0,
        BattlePhaseRunning = 1,
        BattlePhaseComplete = 2,
    }

    /// <summary>
    /// A delegate variable with no handlers attached is null, and invoking it directly throws
    /// NullReferenceException.
    /// </summary>
    public delegate void PressMapDelegate(Vector3 worldPos);

    public enum PvcDeadCondType
    {
        PVC_DEAD_COND_NONE = 0,
        PVC_DEAD_COND_ACTORDEAD = 1,
    }

    public enum PvcDeadEventType
    {
        PVC_DEAD_EVENT_NONE = 0,
        PVC_DEAD_EVENT_ACTORDEAD = 1,
    }

    public enum PvcDeadTriggerPhase
    {
        TRIGGER_PHASE_START = 0,
        TRIGGER_PHASE_BERIGGER = 1,
        TRIGGER_PHASE_END = 2,
    }

    public enum PveSpawnTriggerPhase
    {
        TRIGGER_PHASE_START = 0,
        TRIGGER_PHASE_BERIGGER = 1,
        TRIGGER_PHASE_END = 2,
    }

    public enum ReconnectType
    {
        GameSvr = 0,
        BattleSvr = 1,
    }

    /// <summary>
    /// Values run contiguously from 0 to 29, with eRedDotCustomType_Null at 0 as the default.
    /// </summary>
    public enum RedDotCustomType
    {
        eRedDotCustomType_Null = 0,
        eRedDotCustomType_All = 1,
        eRedDotCustomType_Section = 2,
        eRedDotCustomType_SysMail = 3,
        eRedDotCustomType_SNGMail = 4,
        eRedDotCustomType_VIPAward = 5,
        eRedDotCustomType_IsHasNotMyPrivateInfo = 6,
        eRedDotCustomType_ApplyLeagueList = 7,
        eRedDotCustomType_ByInviteList = 8,
        eRedDotCustomType_NewHero = 9,
        eRedDotCustomType_NewSkin = 10,
        eRedDotCustomType_NewGritHero = 11,
        eRedDotCustomType_NewGritSkin = 12,
        eRedDotCustomType_SummnorSkill = 13,
        eRedDotCustomType_OpenFreeTraffic = 14,
        eRedDotCustomType_WeiSheQu = 15,
        eRedDotCustomType_IsHasCanSetOffLineTeamAttack = 16,
        eRedDotCustomType_IsHasCanSetOffLineTeamDefend = 17,
        eRedDotCustomType_IsHasAddDiamonRedPoint = 18,
        eRedDotCustomType_IsEnoughSuiPian = 19,
        eRedDotCustomType_Rune = 20,
        eRedDotCustomType_Rune_Equip = 21,
        eRedDotCustomType_IndianaFreeSingeBuy = 22,
        eRedDotCustomType_LeagueChat = 23,
        eRedDotCustomType_LeagueChatRed = 24,
        eRedDotCustomType_LeagueChatTeam = 25,
        eRedDotCustomType_LuagueMail = 26,
        eRedDotCustomType_Speaker = 27,
        eRedDotCustomType_PresentMail = 28,
        eRedDotCustomType_ClanNewSignIn = 29,
    }

    public enum RollType
    {
        Left_To_Right = 0,
        Right_To_Left = 1,
        Still = 2,
    }

    /// <summary>
    /// It holds four ints copied by value, and nothing here limits their range.
    /// </summary>
    public struct SceneActorSpawnData
    {
        public int type;
        public int roleId;
        public int firstRefreshTime;
        public int intvalRefreshTime;
    }

    /// <summary>
    /// Min (0) and Max (12) bracket the real tabs 1 to 11, so looping from Min + 1 to below Max
    /// visits each tab once.
    /// </summary>
    public enum ShopTabEnum
    {
        ShopTab_Min = 0,
        ShopTab_TopHero = 1,
        ShopTab_Gemstone = 2,
        ShopTab_Runes = 3,
        ShopTab_AdditionCard = 4,
        ShopTab_Consumables = 5,
        ShopTab_Gift = 6,
        ShopTab_Hero = 7,
        ShopTab_Skin = 8,
        ShopTab_ContestGift = 9,
        ShopTab_ShopEntrance = 10,
        ShopTab_Recommend = 11,
        ShopTab_Max = 12,
    }

    public enum StoryType
    {
        EnterView = 0,
        Others = 1,
    }

    /// <summary>
    /// passTime is uint, so a handler never receives a negative value.
    /// </summary>
    public delegate void TimerEvent(uint passTime);

    public struct comm_sync_header
    {
        public int count;
    }

    /// <summary>
    /// It has ten int fields and no references. C# lays structs out sequentially by default, so an
    /// instance holds 40 bytes of data with cmd_id first.
    /// </summary>
    public struct comm_sync_struct
    {
        public int cmd_id;
        public int player_id;
        public int frame_cnt;
        public int t1;
        public int t2;
        public int t3;
        public int t4;
        public int t5;
        public int t6;
        public int t7;
    }
}
