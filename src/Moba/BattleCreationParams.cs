/*
 * The creation parameters of the two teams, red and blue.
 */
namespace Moba
{
	public struct BattleCreationParams
	{
		public BattleTeamCreationParams redTeamStateParams;
		public BattleTeamCreationParams blueTeamStateParams;
	}
}
