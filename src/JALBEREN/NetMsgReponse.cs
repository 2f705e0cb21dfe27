namespace JALBEREN
{
	/// <summary>
	/// Replies from the game server; keeps the server's time as the last reply gave it.
	/// </summary>
	public class NetMsgReponse
	{
		public static uint CurrentServerTime;
	}
}
