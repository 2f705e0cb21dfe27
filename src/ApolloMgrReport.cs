using System.Collections.Generic;

// The sign-in parameters and event reports of the first-commit src/ApolloMgr.cs, which is not in
// the build yet; when that file joins, this file goes.
public class ApolloMgr
{
	public enum ReportChannel
	{
		Firebase = 0,
	}

	public static Dictionary<string, string> loginParameters = new Dictionary<string, string>();

	public static string GetLoginParameter(string key)
	{
		string value;
		return loginParameters.TryGetValue(key, out value) ? value : string.Empty;
	}

	public static void ReportEvent(ReportChannel channel, string eventName, Dictionary<string, string> param, bool isRealTime)
	{
		LOGHelper.Log("[ApolloMgr] ReportEvent ", channel, " ", eventName, " ", param.Count);
	}
}
