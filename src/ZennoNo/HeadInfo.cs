namespace ZennoNo
{
	/// <summary>
	/// The head bar over a hero; focused while the hero is the player's target.
	/// </summary>
	public class HeadInfo
	{
		public bool focused;

		public void SetFocus(bool focus)
		{
			focused = focus;
		}
	}
}
