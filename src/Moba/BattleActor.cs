using ZennoNo;

namespace Moba
{
	/// <summary>
	/// One actor of a battle: hero, creep, monster or building.
	/// </summary>
	public class BattleActor
	{
		public int ActorId;
		public int ActorType;
		public bool IsInvalid;
		public ActorInfo actorInfo;
		public ActorBehavior behavior = new ActorBehavior();
		public RunBehavior mRunBehavior = new RunBehavior();
		public ActorAIVisual AIActorAIVisual;

		public BattleActor()
		{
			actorInfo = new ActorInfo();
			actorInfo.battleActor = this;
			actorInfo.behavior = behavior;
		}
	}
}
