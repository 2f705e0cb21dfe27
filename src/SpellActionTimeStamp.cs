using UnityEngine;

/// <summary>
/// When the last spell action was answered by the battle server.
/// </summary>
public class SpellActionTimeStamp
{
	public static float lastResTime;

	public static void SpellActionResTime()
	{
		lastResTime = Time.realtimeSinceStartup;
	}
}
