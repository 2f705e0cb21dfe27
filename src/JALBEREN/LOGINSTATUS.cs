namespace JALBEREN
{
	public enum LOGINSTATUS
	{
		LoginNone = 0,
		LoginSuccess = 1,
		LoginFail = 2,
	}
}
