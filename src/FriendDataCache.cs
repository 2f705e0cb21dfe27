using System.Collections.Generic;
using MOBAProtocol;

/// <summary>
/// The player's friends in the game.
/// </summary>
public class FriendDataCache
{
	public static List<CSSimRole> gameFriends = new List<CSSimRole>();

	public static List<CSSimRole> GetSortedGameFriendInfoList()
	{
		List<CSSimRole> sorted = new List<CSSimRole>(gameFriends);
		sorted.Sort((a, b) => a.ullRoleID.CompareTo(b.ullRoleID));
		return sorted;
	}
}
