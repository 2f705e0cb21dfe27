namespace Moba
{
	/// <summary>
	/// Carries out the move and skill commands of an actor.
	/// </summary>
	public class ActorCmdExecute
	{
	}
}
