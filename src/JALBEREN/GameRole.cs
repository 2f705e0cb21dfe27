namespace JALBEREN
{
	/// <summary>
	/// The signed-in player.
	/// </summary>
	public class GameRole
	{
		public ulong PlayerId;
	}
}
