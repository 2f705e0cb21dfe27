using UnityEngine;

namespace JALBEREN
{
	/// <summary>
	/// The client's settings, read from Config.ini in the persistent data folder (or the one that
	/// ships in the data folder): service addresses and ids, and the login's account values.
	/// A setting left out keeps its default: 0 or empty, which the callers read as "not set".
	/// </summary>
	public class ConfigMgr
	{
		public int GCloudGameId;
		public string GCloudGameKey = string.Empty;
		public string GCloud_DownloadUrl = string.Empty;
		public string GCloud_TestDirUrl = string.Empty;
		public string GCloud_DirUrl = string.Empty;
		public int GCloud_Update_Channel;
		public int GCloud_HD_Update_Channel;

		public string OpenID = string.Empty;
		public string AccessToken = string.Empty;
		public Apollo.ApolloPlatform AuthPlatform = Apollo.ApolloPlatform.None;

		// Seconds a lost link may stay lost before the player is sent back to login.
		public float MaxReconnectTime = 120f;
		// Which entry of the server directory the client signs in to.
		public int ServerId = 1;

		public ConfigMgr()
		{
			Load();
		}

		public void Load()
		{
			IniFile ini = new IniFile();
			if (!ini.Open(Application.persistentDataPath + "/Config.ini") && !ini.Open(Application.dataPath + "/Config.ini"))
			{
				return;
			}
			GCloudGameId = ini.GetValueInt("GCloud", "GameId", GCloudGameId);
			GCloudGameKey = ini.GetValue("GCloud", "GameKey", GCloudGameKey);
			GCloud_DownloadUrl = ini.GetValue("GCloud", "DownloadUrl", GCloud_DownloadUrl);
			GCloud_TestDirUrl = ini.GetValue("GCloud", "TestDirUrl", GCloud_TestDirUrl);
			GCloud_DirUrl = ini.GetValue("GCloud", "DirUrl", GCloud_DirUrl);
			GCloud_Update_Channel = ini.GetValueInt("GCloud", "UpdateChannel", GCloud_Update_Channel);
			GCloud_HD_Update_Channel = ini.GetValueInt("GCloud", "HDUpdateChannel", GCloud_HD_Update_Channel);
		}
	}
}
