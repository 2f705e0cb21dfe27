namespace Moba
{
	/// <summary>
	/// Carries out the move and skill commands of an actor.
	/// </summary>
	public class ActorCmdExecute
	{
		// The move sequence the server last confirmed.
		public int moveSeqId;

		public void MoveSeqChangeNotify(int seqId)
		{
			moveSeqId = seqId;
		}
	}
}
