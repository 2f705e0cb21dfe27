namespace Moba
{
	/// <summary>
	/// What an actor does in battle: its command queue.
	/// </summary>
	public class ActorBehavior
	{
		public CmdExecute mCmdExecute = new CmdExecute();
	}
}
