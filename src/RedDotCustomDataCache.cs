using System.Collections.Generic;
using Moba;
using MOBAProtocol;

/// <summary>
/// Red dots the client works out itself, by custom type; a server red dot that has a custom
/// counterpart is copied into it.
/// </summary>
public class RedDotCustomDataCache
{
	private static Dictionary<RedDotCustomType, bool> s_redDots = new Dictionary<RedDotCustomType, bool>();

	public static bool GetRedDotData(RedDotCustomType type)
	{
		bool show;
		return s_redDots.TryGetValue(type, out show) && show;
	}

	public static void SetRedDotData(RedDotCustomType type, bool show)
	{
		s_redDots[type] = show;
	}

	public static void SetNetRedDotToCustomRedDotData(RedDotType netType, bool show)
	{
		switch (netType)
		{
			case RedDotType.RedDotType_Mail:
				SetRedDotData(RedDotCustomType.eRedDotCustomType_SysMail, show);
				break;
		}
	}
}
