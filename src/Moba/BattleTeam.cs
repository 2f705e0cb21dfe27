using System.Collections.Generic;

namespace Moba
{
	public class BattleTeam
	{
		public List<BattleActor> Members = new List<BattleActor>();
	}
}
