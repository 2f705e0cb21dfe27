using System.Collections.Generic;

/// <summary>
/// One channel's chat lines, oldest first, at most maxCount of them.
/// </summary>
public class FChatRecord
{
	public List<FChatInfo> chats = new List<FChatInfo>();
	public int maxCount;
	public int unreadCount;

	public FChatRecord(int max)
	{
		maxCount = max;
	}

	// Adds a line; when the record is full the oldest goes, and its id is given back (0 when
	// none went).
	public ulong addChat(FChatInfo chatInfo, bool addUnreadCnt = false)
	{
		ulong removeID = 0;
		if (chats.Count >= maxCount && chats.Count > 0)
		{
			removeID = chats[0].sequeID;
			chats.RemoveAt(0);
		}
		chats.Add(chatInfo);
		if (addUnreadCnt)
		{
			unreadCount++;
		}
		return removeID;
	}

	public void RmoveOnChatByID(ulong id)
	{
		int index = chats.FindIndex(c => c.sequeID == id);
		if (index >= 0)
		{
			chats.RemoveAt(index);
		}
	}
}
