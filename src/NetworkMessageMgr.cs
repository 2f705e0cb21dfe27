/// <summary>
/// The battle server's clock as measured by round trips: its time stamp and the one-way delay.
/// </summary>
public class NetworkMessageMgr
{
	public static long serverTimestampUs;
	public static long networkDelayTicks;

	public static void SetServerTimestamp(int sec, int usec)
	{
		serverTimestampUs = (long)sec * 1000000L + usec;
	}

	public static void SetNetworkDelay(long delayTicks)
	{
		networkDelayTicks = delayTicks;
	}

	public static void AdjustServerTimestamp(int deviationUs)
	{
		serverTimestampUs += deviationUs;
	}
}
