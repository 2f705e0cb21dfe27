namespace MOBAProtocol
{
	// Where a head portrait comes from: the player's own picture library, the game's pictures,
	// or a random one for an AI player.
	public enum ERoleHeadType
	{
		ROLE_HEAD_IMG = 0,
		ROLE_HEAD_GAME_IMG = 1,
		ROLE_HEAD_AI = 2,
	}
}
