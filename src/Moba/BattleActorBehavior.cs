namespace Moba
{
	/// <summary>
	/// The battle behaviour of an actor: its object id on the battle server and its command executor.
	/// </summary>
	public class BattleActorBehavior
	{
		public int objID;
		public ActorCmdExecute mCmdExecute;
	}
}
