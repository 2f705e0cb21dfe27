/// <summary>
/// The player's async arena record.
/// </summary>
public class OffLineArenaDataCache
{
	public class OffLineArenaData
	{
		public ushort FightCount;
		public uint wLastFightTime;
	}

	public static OffLineArenaData PlayerOffLineArenaData = new OffLineArenaData();
	public static System.Collections.Generic.HashSet<MOBAProtocol.AsyncArenaHeroType> m_teams = new System.Collections.Generic.HashSet<MOBAProtocol.AsyncArenaHeroType>();

	// Whether the player has set a team for this kind of arena fight.
	public static bool HasOffLineArenaTeam(MOBAProtocol.AsyncArenaHeroType type)
	{
		return m_teams.Contains(type);
	}
}
