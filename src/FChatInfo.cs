/*
 * One chat line: its channel, sequence ID, time, sender, receiver, text and extra info.
 */
using MOBAProtocol;

public class FChatInfo
{
	public EChatChn chn;
	public ulong sequeID;
	public uint time;
	public FChatPlayer sender = new FChatPlayer();
	public FChatPlayer receiver = new FChatPlayer();
	public string text = string.Empty;
	public ChatExInfo chatExInfo;
}
