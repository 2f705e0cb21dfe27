using System.Collections.Generic;

/// <summary>
/// Counts the battle messages received, by whose they are and what they do.
/// </summary>
public class CNetMsgInfo
{
	public enum ROLE_TYPE
	{
		ROLE_OWNER = 0,
		RTYPE_HERO = 1,
		ROLE_ENQMY = 2,
	}

	public enum ACT_TYPE
	{
		ATYPE_SKILL = 0,
		ATYPE_OTHER = 1,
	}

	private static readonly Dictionary<long, int> m_counts = new Dictionary<long, int>();

	public static void AddMsgInfo(ROLE_TYPE roleType, ACT_TYPE actType, bool isRecv = true)
	{
		long key = ((long)roleType << 32) | (uint)actType;
		int count;
		m_counts.TryGetValue(key, out count);
		m_counts[key] = count + 1;
	}

}
