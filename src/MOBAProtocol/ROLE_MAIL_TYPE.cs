namespace MOBAProtocol
{
	/// <summary>
	/// A mail's own type, and the mail box it goes to (a user mail goes to the SNG box).
	/// </summary>
	public enum ROLE_MAIL_TYPE
	{
		ROLE_MAIL_SYS_NORMAL = 1,
		ROLE_MAIL_USER = 2,
		ROLE_MAIL_SYS_ACTIVE = 3,
		ROLE_MAIL_GAME_RESULT = 4,
		ROLE_MAIL_TYPE_LEAGUE = 5,
		ROLE_MAIL_TYPE_REQUEST_PRESENT = 6,
		ROLE_MAIL_TYPE_SYS = ROLE_MAIL_SYS_NORMAL,
		ROLE_MAIL_TYPE_SNG = ROLE_MAIL_USER,
	}
}
