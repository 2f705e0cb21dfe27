using System.Collections.Generic;
using ZennoNo;

namespace Moba
{
	/// <summary>
	/// A copyable reference to a battle actor; a cleared handle is no longer valid.
	/// </summary>
	public struct BattleActorHandle
	{
		public BattleActor battleActor;

		public static BattleActorHandle CreateHandle(BattleActor actor)
		{
			BattleActorHandle handle = new BattleActorHandle();
			handle.battleActor = actor;
			return handle;
		}

		public static List<BattleActorHandle> CreateHandleList(List<ActorInfo> actorList)
		{
			List<BattleActorHandle> handles = new List<BattleActorHandle>();
			for (int i = 0; i < actorList.Count; ++i)
			{
				handles.Add(CreateHandle(actorList[i].battleActor));
			}
			return handles;
		}

		public bool IsVaild()
		{
			return battleActor != null;
		}

		public void Clear()
		{
			battleActor = null;
		}
	}
}
