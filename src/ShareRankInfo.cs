/// <summary>
/// What the result screen offers to share: whether the player was the MVP.
/// </summary>
public class ShareRankInfo
{
	public bool mvp;
}
