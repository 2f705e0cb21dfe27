namespace Moba
{
	/// <summary>
	/// Command executor of the actor the local player controls in a PvP battle.
	/// </summary>
	public class PvpMyActorExecute : ActorCmdExecute
	{
		public MovePathParam movePathParam = new MovePathParam();
	}
}
