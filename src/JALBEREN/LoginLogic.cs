namespace JALBEREN
{
	/// <summary>
	/// The player's sign-in to the game server.
	/// </summary>
	public enum LOGINSTATUS
	{
		LoginNone = 0,
		LoginSuccess = 1,
		LoginFail = 2,
	}

	public class LoginLogic
	{
		public LOGINSTATUS LoginStatus = LOGINSTATUS.LoginNone;

		public void logout()
		{
			LOGHelper.Log("[LoginLogic] logout");
			SrvErrProcess.Back2Login();
		}
	}
}
