namespace Moba
{
	/// <summary>
	/// Keeps the player's settings for the session.
	/// </summary>
	public static class SystemSetingsDataCache
	{
		private static SystemSetingsData s_data = new SystemSetingsData();

		public static SystemSetingsData GetSystemSetingsData()
		{
			return s_data;
		}

		public static void SetSystemSetingsData(SystemSetingsData data)
		{
			s_data = data;
		}
	}
}
