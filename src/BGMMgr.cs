/// <summary>
/// The background music: which piece plays. No sound device here.
/// </summary>
public class BGMMgr
{
	public bool isPlaying;

	public void StopBGM()
	{
		isPlaying = false;
	}
}
