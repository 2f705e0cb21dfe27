namespace Moba
{
	/// <summary>
	/// The PVP session: which room the player is in and at which step.
	/// </summary>
	public class PVPLoginLogic
	{
		public bool IsAppPaused;

		public void OnApplicationPause(bool isPause)
		{
			IsAppPaused = isPause;
		}
	}
}
