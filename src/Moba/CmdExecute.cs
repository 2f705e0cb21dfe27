namespace Moba
{
	/// <summary>
	/// Runs an actor's move commands; keeps the move sequence the server last confirmed.
	/// </summary>
	public class CmdExecute
	{
		public int moveSeqId;

		public void MoveSeqChangeNotify(int seqId)
		{
			moveSeqId = seqId;
		}
	}
}
