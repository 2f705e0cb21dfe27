using System;

/// <summary>
/// The wall clock in the units the game counts in.
/// </summary>
public class MobaTime
{
	public static long CurrentMilliSecond
	{
		get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
	}
}
