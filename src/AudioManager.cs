using System.Collections.Generic;

/// <summary>
/// Sound events played and stopped by name. No sound device here: it keeps the events playing.
/// </summary>
public class AudioManager
{
	private static AudioManager s_inst = new AudioManager();
	public List<string> playing = new List<string>();

	public static AudioManager Inst()
	{
		return s_inst;
	}

	public static void PlayOneShot(string eventName)
	{
		s_inst.playing.Add(eventName);
	}

	public void Stop(string eventName)
	{
		playing.Remove(eventName);
	}
}
