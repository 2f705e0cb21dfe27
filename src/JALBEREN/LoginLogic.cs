namespace JALBEREN
{
	/// <summary>
	/// The player's sign-in to the game server.
	/// </summary>
	public class LoginLogic
	{
		public void logout()
		{
			LOGHelper.Log("[LoginLogic] logout");
			SrvErrProcess.Back2Login();
		}
	}
}
