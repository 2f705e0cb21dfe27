/*
 * Holds one instance of each session cache and manager, created with the context, plus the teams
 * and ids of the current player and match.
 */
using Moba;
using MOBAProtocol;

namespace JALBEREN
{
	/// <summary>
	/// The session's shared state, reached through CoreEntry.gameContext.
	/// </summary>
	public class GameContext
	{
		/// <summary>
		/// Several of these managers need an Init call, which CoreEntry.Awake makes after it
		/// creates the context.
		/// </summary>
		public PVPLoginLogic pvpLoginLogic = new PVPLoginLogic();
		public int OwnerPlayerObjID;
		public RoleInfo roleInfo = new RoleInfo();
		public int MobaPlayerID;
		public RedDotDataCache RedDotDataCache = new RedDotDataCache();
		public ActivityInfo ActivityInfo = new ActivityInfo();
		public MallCache MallInfo = new MallCache();
		public LoginLogic loginLogic = new LoginLogic();
		public bool m_IsUseNewMap;
		public GameRole mGameRole = new GameRole();
		public BattleInfo battleInfo = new BattleInfo();
		public BattleChatChannel BattleChatChannel = new BattleChatChannel();
		public OtherPlayersInfoMgr OtherPlayersInfoMgr = new OtherPlayersInfoMgr();
		public BattleTeamType battleTeamType;
		public CSTeam myTeam;
		public CSTeam enemyTeam;
		public NameSetMgr NameSetMgr = new NameSetMgr();
		public PVPMatchRecordMgr PVPMatchRecordMgr = new PVPMatchRecordMgr();
		public LeagueDataCache LeagueDataCache = new LeagueDataCache();
		public LeagueChatMgr LeagueChatMgr = new LeagueChatMgr();
		public SysGuiderMgr SysGuider = new SysGuiderMgr();
		public AwardSkinMgr AwardSkinMgr = new AwardSkinMgr();

		/// <summary>
		/// Mirrors mGameRole.PlayerId, which NetConnect sets from a successful login reply.
		/// </summary>
		public ulong playerRoleId
		{
			get { return mGameRole.PlayerId; }
		}

		// The player's own team first, then the other.
		public void InitByPVPTeam(CSTeam selfTeam, CSTeam otherTeam)
		{
			myTeam = selfTeam;
			enemyTeam = otherTeam;
		}
	}
}
