namespace MOBAProtocol
{
	public class CSMatchEndNotify
	{
		public byte bWinner;
		public int iEndReason;
	}
}
