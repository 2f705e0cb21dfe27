using System.Collections.Generic;
using ZennoNo;

namespace Moba
{
	/// <summary>
	/// One side of a battle and its members.
	/// </summary>
	public class BattleTeam
	{
		public List<BattleActor> Members = new List<BattleActor>();
		public BattleTeamType m_TeamType;
		public Battle OwnerBattle;

		public BattleTeam()
		{
		}

		public BattleTeam(Battle battle, BattleTeamType teamType)
		{
			OwnerBattle = battle;
			m_TeamType = teamType;
		}

		public bool IsActorInTeam(ActorInfo actorInfo)
		{
			if (actorInfo == null)
			{
				return false;
			}
			for (int i = 0; i < Members.Count; i++)
			{
				if (Members[i].actorInfo == actorInfo)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The members of class T, in team order.
		/// </summary>
		public List<T> GetMembers<T>() where T : BattleActor
		{
			List<T> list = new List<T>();
			for (int i = 0; i < Members.Count; i++)
			{
				T member = Members[i] as T;
				if (member != null)
				{
					list.Add(member);
				}
			}
			return list;
		}

		/// <summary>
		/// Adds the members of the given type to list, which is created when it is null.
		/// </summary>
		public void GetMembersByType(BattleActorType type, ref List<BattleActor> list)
		{
			if (list == null)
			{
				list = new List<BattleActor>();
			}
			for (int i = 0; i < Members.Count; i++)
			{
				if (Members[i].ActorType == (int)type)
				{
					list.Add(Members[i]);
				}
			}
		}
	}
}
