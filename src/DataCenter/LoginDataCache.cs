namespace DataCenter
{
	/// <summary>
	/// What the sign-in left for the rest of the session: the check flag, set for a build that is
	/// under review, hides the store-facing features.
	/// </summary>
	public class LoginDataCache
	{
		public static bool s_checkFlag = false;

		public static bool CheckFlag()
		{
			return s_checkFlag;
		}
	}
}
