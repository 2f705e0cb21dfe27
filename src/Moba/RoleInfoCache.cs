/*
 * Static fields keep the signed-in player's own server data for the whole process, so every reader
 * sees the same objects. The playerID property reads the role ID straight from playerBase.
 */
using MOBAProtocol;

namespace Moba
{
	/// <summary>
	/// The signed-in player's own data as the server sent it.
	/// </summary>
	public class RoleInfoCache
	{
		public static CSPlayerBase playerBase = new CSPlayerBase();
		public static PlayerBattleInfoCS PlayerBattleInfo = new PlayerBattleInfoCS();
		public static object QualifyingSeasonData;
		public static ulong LeagueID;
		public static PvpAchievementInfoCS PvpAchievementInfo;
		public static bool IsPvpAchievementGet;
		/// <summary>
		/// Starts at 1, not 0, before anything updates it.
		/// </summary>
		public static uint PlayerRoleLevel = 1;
		public static CSSimSnsInfo playerSns = new CSSimSnsInfo();
		public static ulong PlayerRoleExpMax;

		/// <summary>
		/// Reads through playerBase, so assigning null to playerBase makes this getter throw.
		/// </summary>
		public static ulong playerID
		{
			get { return playerBase.ullRoleID; }
		}
	}
}
