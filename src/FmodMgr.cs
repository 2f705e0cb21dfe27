using System.Collections.Generic;

/// <summary>
/// The game's sound events. No sound device here: it keeps the events it was asked to play.
/// </summary>
public class FmodMgr
{
	public static FmodMgr Instance = new FmodMgr();
	public List<string> playedEvents = new List<string>();

	public void PlayOneShot(string eventName)
	{
		playedEvents.Add(eventName);
	}
}
