/// <summary>
/// Chat channels. FChatMgr merges the three league channels into one chat type.
/// </summary>
public enum EChatChn
{
	All = 0,
	Private = 2,
	System = 3,
	League = 4,
	LeagueTeam = 5,
	LeagueRedPacket = 6,
}
