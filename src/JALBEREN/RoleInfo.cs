using MOBAProtocol;

namespace JALBEREN
{
	/// <summary>
	/// The signed-in role's full data as the server sent it.
	/// </summary>
	public class RoleInfo
	{
		public RoleAllCS MobaAllInfo = new RoleAllCS();
	}
}
