namespace JALBEREN
{
	/// <summary>
	/// The signed-in player's role as the game server sent it.
	/// </summary>
	public class RoleInfo
	{
		public MOBAProtocol.RoleAllCS MobaAllInfo = new MOBAProtocol.RoleAllCS();
		public string PlayerOpenID = string.Empty;
	}
}
