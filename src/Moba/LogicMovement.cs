namespace Moba
{
	/// <summary>
	/// An actor's movement in battle logic and the state it is in.
	/// </summary>
	public class LogicMovement
	{
		public ActorState state = new ActorState();
	}

	public class ActorState
	{
		public ActorStateId stateId = ActorStateId.Idle;
	}

	public enum ActorStateId
	{
		Idle = 0,
		Move = 1,
		Attack = 2,
		Dead = 3,
	}
}
