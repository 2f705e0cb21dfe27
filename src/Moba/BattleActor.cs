using UnityEngine;
using ZennoNo;

namespace Moba
{
	public class BattleActor
	{
		public ActorInfo actorInfo;
		public BattleActorBehavior behavior;
		public int ActorId;
		public int ActorType;
		public bool IsInvalid;
		public RunBehavior mRunBehavior = new RunBehavior();
		public ActorAIVisual AIActorAIVisual;

		public BattleActor()
		{
			behavior = new BattleActorBehavior();
			actorInfo = new ActorInfo();
			actorInfo.battleActor = this;
			actorInfo.behavior = behavior;
		}

		public Vector3 GetActorPosition()
		{
			return actorInfo.Transform.position.ToFloat();
		}
	}
}
