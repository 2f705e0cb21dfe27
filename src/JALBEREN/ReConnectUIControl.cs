namespace JALBEREN
{
	/// <summary>
	/// The "reconnecting" indicator: open while a reconnect runs, showing the try number.
	/// </summary>
	public class ReConnectUIControl
	{
		public bool IsOpen;
		public bool IsPaused;
		public int TryCount;
		public string ErrDesc = string.Empty;

		public void OpenUI()
		{
			IsOpen = true;
		}

		public void CloseUI()
		{
			IsOpen = false;
			IsPaused = false;
		}

		public void PauseUI()
		{
			IsPaused = true;
		}

		public void ResumeUI()
		{
			IsPaused = false;
		}

		public void SetUIContent(int tryCount, string errDesc)
		{
			TryCount = tryCount;
			ErrDesc = errDesc;
			LOGHelper.Log("[ReConnectUI] try ", tryCount, " ", errDesc);
		}
	}
}
