using UnityEngine;
using ZennoNo;

namespace Moba
{
	public class BattleActor
	{
		public ActorInfo actorInfo;
		public BattleActorBehavior behavior;

		public Vector3 GetActorPosition()
		{
			return actorInfo.Transform.position.ToFloat();
		}
	}
}
