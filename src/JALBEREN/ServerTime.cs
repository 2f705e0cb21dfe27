using System;
using UnityEngine;

namespace JALBEREN
{
	/// <summary>
	/// The server's clock as the client keeps it: seconds since 1970, running on from the last
	/// time the server told it.
	/// </summary>
	public static class ServerTime
	{
		private static ulong m_fixedTime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		private static float m_fixedAt = Time.realtimeSinceStartup;

		public static uint CurrentTime
		{
			get { return (uint)(m_fixedTime + (ulong)(Time.realtimeSinceStartup - m_fixedAt)); }
		}

		public static DateTime Now
		{
			get { return DateTimeOffset.FromUnixTimeSeconds(CurrentTime).LocalDateTime; }
		}

		public static void FixTime(ulong serverTime)
		{
			m_fixedTime = serverTime;
			m_fixedAt = Time.realtimeSinceStartup;
		}
	}
}
