using UnityEngine;

/// <summary>
/// The share screen: what it shares and where from.
/// </summary>
public class SharePanelgCtrl : BaseUI
{
	public enum ShareType
	{
		none = 0,
		pvpResult = 1,
	}

	public class ShareData
	{
		public ShareType stype;
		public Texture2D shareData;
		public MOBAProtocol.ShareType reportShareType;
	}
}
