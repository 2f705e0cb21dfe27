using System.Collections.Generic;

namespace JALBEREN
{
	/// <summary>
	/// What the game keeps of the server in memory for the session: the account, the world
	/// signed in to, the players the player has banned from chat and the words chat warns of.
	/// </summary>
	public class MemoryServerMgr
	{
		public string OpenId = string.Empty;
		public int LoginWorldID;
		public Dictionary<ulong, FChatPlayer> ChatBannedList = new Dictionary<ulong, FChatPlayer>();
		public List<string> DirtyWords = new List<string>();
	}
}
