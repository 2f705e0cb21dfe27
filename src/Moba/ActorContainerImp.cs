using System.Collections.Generic;

namespace Moba
{
	/// <summary>
	/// The actors of the battle that is running, by id. There is one while a battle exists.
	/// </summary>
	public class ActorContainerImp
	{
		private static ActorContainerImp m_inst;
		private readonly Dictionary<int, BattleActor> m_actors = new Dictionary<int, BattleActor>();
		public ulong reportID;

		public static ActorContainerImp GetInst()
		{
			return m_inst;
		}

		public static ActorContainerImp Create()
		{
			m_inst = new ActorContainerImp();
			return m_inst;
		}

		public static void Destroy()
		{
			m_inst = null;
		}

		public void AddActor(BattleActor actor)
		{
			m_actors[actor.ActorId] = actor;
		}

		public BattleActor FindActor(int actorId)
		{
			BattleActor actor;
			m_actors.TryGetValue(actorId, out actor);
			return actor;
		}

		public void ChangeReportID(ulong id)
		{
			reportID = id;
		}
	}
}
