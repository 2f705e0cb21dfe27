/// <summary>
/// The background music: which piece plays. No sound device here.
/// </summary>
public class BGMMgr
{
	public string currentBGM = string.Empty;
	public bool isPlaying;

	public void PlayBGM(string name)
	{
		currentBGM = name;
		isPlaying = true;
	}

	public void StopBGM()
	{
		isPlaying = false;
	}
}
