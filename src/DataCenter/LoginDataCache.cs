namespace DataCenter
{
	/// <summary>
	/// What sign-in told the client; Flag marks an account for which the energy screens are hidden.
	/// </summary>
	public class LoginDataCache
	{
		public static bool Flag;
		public static string s_version = "1.0.0";

		public static bool CheckFlag()
		{
			return Flag;
		}
	}
}
