/// <summary>
/// The chat channels as the client shows them, and the chat types the server knows them by.
/// </summary>
public class FChatMgr
{
	public enum ChatType
	{
		World = 1,
		Private = 2,
		League = 3,
		System = 4,
	}

	public static ChatType convertChatChnToChatType(EChatChn chn)
	{
		switch (chn)
		{
			case EChatChn.League:
			case EChatChn.LeagueTeam:
			case EChatChn.LeagueRedPacket:
				return ChatType.League;
			case EChatChn.Private:
				return ChatType.Private;
			case EChatChn.System:
				return ChatType.System;
			default:
				return ChatType.World;
		}
	}
}
