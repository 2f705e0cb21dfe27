using UnityEngine;

/// <summary>
/// Measures the round trip of a heartbeat: from its send to its reply.
/// </summary>
public class NetWorkSpeed
{
	private static float m_startTime = -1f;
	public static float LastDelay;

	public static void StartTime()
	{
		m_startTime = Time.realtimeSinceStartup;
	}

	public static void EndTime()
	{
		if (m_startTime >= 0f)
		{
			LastDelay = Time.realtimeSinceStartup - m_startTime;
			m_startTime = -1f;
		}
	}
}
