using System.Collections.Generic;

namespace Moba
{
	/// <summary>
	/// The player in a battle where one player leads several heroes: the heroes and the one under
	/// control.
	/// </summary>
	public class BattlePlayer
	{
		public List<BattleActor> actorList = new List<BattleActor>();
		public int ControlRoleIndex;

		public List<BattleActor> GetActorList()
		{
			return actorList;
		}
	}
}
