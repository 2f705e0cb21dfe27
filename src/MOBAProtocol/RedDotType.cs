namespace MOBAProtocol
{
	public enum RedDotType
	{
		RedDotType_Mail = 1,
		RedDotType_Sys = 2,
	}

	public enum RedDotState
	{
		NONE = 0,
		NORMAL = 1,
	}
}
