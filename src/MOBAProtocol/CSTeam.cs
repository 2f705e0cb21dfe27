/*
 * Match-ready teams: CSMatchReadyRes holds two CSTeam entries, each with five CSTeamPlayer slots
 * (role, hero, skin).
 */
namespace MOBAProtocol
{
	public class CSTeamPlayer : ProtoData
	{
		public ulong ullRoleID;
		public int iHeroID;
		public uint dwSkinID;
	}

	public class CSTeam : ProtoData
	{
		public byte bPlayerNum;
		public CSTeamPlayer[] astPlayerList = NewArray<CSTeamPlayer>(5);
	}

	public class CSTeamRoleSkill : ProtoData
	{
	}

	public class CSMatchReadyRes : ProtoData
	{
		public CSTeam stTeamA = new CSTeam();
		public CSTeam stTeamB = new CSTeam();
	}
}
