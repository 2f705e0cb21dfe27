using System.Collections.Generic;
using Moba;

/// <summary>
/// Which red dots (the "something new here" marks) are lit.
/// </summary>
public class RedDotCustomDataCache
{
	private static readonly Dictionary<RedDotCustomType, bool> m_redDots = new Dictionary<RedDotCustomType, bool>();

	public static void SetRedDotData(RedDotCustomType type, bool show)
	{
		m_redDots[type] = show;
		Messenger.Broadcast<RedDotCustomType>("UI_RedDotCustomUpdate", type);
	}

	public static bool GetRedDotData(RedDotCustomType type)
	{
		bool show;
		return m_redDots.TryGetValue(type, out show) && show;
	}
}
