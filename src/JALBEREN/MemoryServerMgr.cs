namespace JALBEREN
{
	/// <summary>
	/// The account and world the player signed in to, kept for the session.
	/// </summary>
	public class MemoryServerMgr
	{
		public string OpenId = string.Empty;
		public int LoginWorldID;
	}
}
