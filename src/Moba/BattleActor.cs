namespace Moba
{
	public class BattleActor
	{
		public ActorBehavior behavior = new ActorBehavior();
	}
}
