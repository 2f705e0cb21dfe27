using Moba;

namespace JALBEREN
{
	/// <summary>
	/// The session's shared state, reached through CoreEntry.gameContext.
	/// </summary>
	public class GameContext
	{
		public PVPLoginLogic pvpLoginLogic = new PVPLoginLogic();
		public int OwnerPlayerObjID;
		public int MobaPlayerID;
		public BattleTeamType battleTeamType = BattleTeamType.TeamType_Blue;
	}
}
