/// <summary>
/// Short log calls by level, written through LOGHelper.
/// </summary>
public static class Log
{
	public static void Debug(string msg)
	{
		LOGHelper.Log(msg);
	}

	public static void Warn(string msg)
	{
		LOGHelper.LogWarning(msg);
	}
}
