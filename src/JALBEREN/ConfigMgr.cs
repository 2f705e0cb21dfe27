namespace JALBEREN
{
	/// <summary>
	/// The client's settings.
	/// </summary>
	public class ConfigMgr
	{
		// Seconds a lost link may stay lost before the player is sent back to login.
		public float MaxReconnectTime = 120f;
		// Which entry of the server directory the client signs in to.
		public int ServerId = 1;
	}
}
