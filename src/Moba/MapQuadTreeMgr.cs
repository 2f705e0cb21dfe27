using System.Collections.Generic;
using ZennoNo;

namespace Moba
{
	/// <summary>
	/// Finds the units of a battle around a point.
	/// </summary>
	public class MapQuadTreeMgr
	{
		public const int RANGE_SELF_TEAM = 1;
		public const int RANGE_OTHER_TEAMS = 2;
		public const int RANGE_ALL = 3;

		private readonly Battle m_battle;

		public MapQuadTreeMgr(Battle battle)
		{
			m_battle = battle;
		}

		/// <summary>
		/// Adds to list the units within range of pos (inclusive): of the team teamType for mode 1,
		/// of the other teams for mode 2, of every team for mode 3.
		/// </summary>
		public void GetRangeActors(ref List<ActorInfo> list, LogicVector3 pos, int range, BattleTeamType teamType, int mode)
		{
			BattleTeam[] teams = { m_battle.RedTeam, m_battle.BlueTeam, m_battle.WhiteTeam };
			for (int t = 0; t < teams.Length; t++)
			{
				bool selfTeam = teams[t].m_TeamType == teamType;
				if ((selfTeam && (mode & RANGE_SELF_TEAM) == 0) || (!selfTeam && (mode & RANGE_OTHER_TEAMS) == 0))
				{
					continue;
				}
				for (int i = 0; i < teams[t].Members.Count; i++)
				{
					ActorInfo info = teams[t].Members[i].actorInfo;
					if ((info.Transform.position - pos).CompareLen(range) <= 0)
					{
						list.Add(info);
					}
				}
			}
		}
	}
}
