using Moba;

namespace JALBEREN
{
	/// <summary>
	/// The session's shared state, reached through CoreEntry.gameContext.
	/// </summary>
	public class GameContext
	{
		public PVPLoginLogic pvpLoginLogic = new PVPLoginLogic();
		public LoginLogic loginLogic = new LoginLogic();
		public bool m_IsUseNewMap;
	}
}
