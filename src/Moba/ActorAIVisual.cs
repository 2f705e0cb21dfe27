namespace Moba
{
	/// <summary>
	/// What an AI-driven actor is seen to aim at.
	/// </summary>
	public class ActorAIVisual
	{
		public BattleActor netTarget;

		public void OnUpdateNetTarget(BattleActor target)
		{
			netTarget = target;
		}
	}
}
