/// <summary>
/// What the sign-in screens keep: the client's version string.
/// </summary>
public class LoginDataCache
{
	public static string s_version = "1.0.0";
}
