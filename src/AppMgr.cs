/*
 * A Unity MonoBehaviour singleton whose Awake first builds the platform-specific asset and
 * download paths. It then compares the version stored in Ver.txt with the compiled version string,
 * and from that decides whether to wipe the Downloads folder and whether to flag the asset-bundle
 * cache for cleaning. Update performs that cache cleaning once, as soon as Unity's Caching system
 * is ready. OnApplicationPause sends pause and resume either to the current battle or to
 * Time.timeScale. Static helpers derive version substrings and numbers from the version strings
 * and wrap device and OS queries.
 */
using UnityEngine;
using JALBEREN;
using System.IO;
using System.Text;
using Moba;

public class AppMgr : MonoBehaviour
{
	public AppMgr()
	{
	}

	/// <summary>
	/// CurrentVersionType casts m_versionType straight to this enum without checking the range, so
	/// any other integer produces an unnamed enum value.
	/// </summary>
	public enum VersionType
	{
		TYPE_NORMAL = 0,
		TYPE_GRAY = 1
	}

	public void Awake()
	{
		LOGHelper.Log(new object[] { "当前时间: ", System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") });
		// Instance stays null until the first Awake runs, and a later AppMgr's Awake overwrites
		// it.
		m_instance = this;
		// Must run before CheckDownloadAsset, which reads versionFileName, downloadPath,
		// extAssetBunldePath and tableResPath; those fields are only assigned here.
		InitAssetPath();
		// 处理更新之后的其他工作
		// 如果当前版本是新版, 清空下载目录
		CheckDownloadAsset();

		CheckDeviceInfo();
	}

	void Start()
	{
	}

	private static AppMgr m_instance;
	public static AppMgr Instance { get { return m_instance; } }

	public static void ExitApp()
	{
		// Shows the text that dataMgr returns for this ID in a message box; nothing in this method
		// quits the application itself.
		MessageBox.Show(CoreEntry.dataMgr.GetString(11001), 0, null, null, MESSAGEBOXTYPE.Both, string.Empty, string.Empty, null, "提示", true);
	}

	public static string CurrentVerison { get { return m_programVerson; } }

	public static VersionType CurrentVersionType { get { return (VersionType)m_versionType; } }

	public static string CurrentMainVerison
	{
		get
		{
			// This log line is written on every read of the property, including the two reads
			// inside CheckDownloadAsset.
			LOGHelper.Log(new object[] { "AppMgr.CurrentMainVerison=", m_programVerson });
			return GetMainVersion(m_programVerson);
		}
	}

	/// <summary>
	/// Keeps the first two dot-separated parts, so "1.14.0.39688" gives "1.14"; an input with no
	/// dot, such as "1", gives an empty string.
	/// </summary>
	public static string GetMainVersion(string ver)
	{
		string[] vers = ver.Split('.');
		if (vers.Length >= 2)
		{
			return vers[0] + "." + vers[1];
		}

		return string.Empty;
	}

	/// <summary>
	/// Keeps the first three parts, so "1.14.0.39688" gives "1.14.0"; fewer than three parts gives
	/// an empty string.
	/// </summary>
	public static string GetResVersion(string ver)
	{
		string[] vers = ver.Split('.');
		if (vers.Length >= 3)
		{
			return vers[0] + "." + vers[1] + "." + vers[2];
		}

		return string.Empty;
	}

	
	/// <summary>
	/// Setting this after ResLoadingVersion has been read has no effect on that value, because it
	/// is cached.
	/// </summary>
	private static string m_ThreeVersion = "1.0.0";
	public static string ThreeVersion
	{
		get { return m_ThreeVersion; }
		set { m_ThreeVersion = value; }
	}

	private static string m_buildVersion = "0";
	public static string BuildVerison
	{
		get { return m_buildVersion; }
		set { m_buildVersion = value; }
	}

    private static float m_lastAppResumeTime = 0;
    public static float LastAppResumeTime{
        get
        {
            return m_lastAppResumeTime;
        }
    }
    private static string m_programVerson = "1.14.0.39688";

	/// <summary>
	/// -1 marks "not computed yet"; the getter fills the value on first read and returns the cached
	/// number from then on.
	/// </summary>
	private static int m_resLoadingVersion = -1;
    public static int ResLoadingVersion
    {
        get
        {
            if (m_resLoadingVersion == -1)
            {
                m_resLoadingVersion = 0;
                // Adds up every numeric part of ThreeVersion and skips non-numeric parts; then it
                // adds the last part of CurrentVerison. Defaults: 1+0+0 = 1, plus 39688, gives
                // 39689.
                string[] VersionSep = ThreeVersion.Split('.');
                for (ushort i = 0; i < VersionSep.Length; ++i)
                {
                    int num = 0;
                    if (int.TryParse(VersionSep[i], out num))
                    {
                        m_resLoadingVersion += num;
                    }
                }
                string[] Subversions = CurrentVerison.Split('.');
                int subNum = 0;
                if ((Subversions.Length > 0) && int.TryParse(Subversions[Subversions.Length - 1], out subNum))
                {
                    m_resLoadingVersion += subNum;
                }
                LOGHelper.Log(new object[] { "Create resource version: ", m_resLoadingVersion.ToString() });
            }
            return m_resLoadingVersion;
        }
    }
    /// <summary>
    /// Takes only the first ASCII character of each of the first three ThreeVersion parts as a
    /// digit, so "1.14.0" reads the minor part as 1. Fewer than three parts, or an empty part,
    /// throws an index exception.
    /// </summary>
    public static uint GetIntIp()
    {
        uint num = 0;
        string[] sArray = m_ThreeVersion.Split('.');
        const byte offSize = (byte)'0';
        byte[] bytes = new byte[4];

        byte[] data1 = Encoding.ASCII.GetBytes(sArray[0]);
        byte[] data2 = Encoding.ASCII.GetBytes(sArray[1]);
        byte[] data3 = Encoding.ASCII.GetBytes(sArray[2]);

        bytes[3] = (byte)(data1[0] - offSize);
        bytes[2] = (byte)(data2[0] - offSize);
        bytes[1] = (byte)(data3[0] - offSize);
        bytes[0] = (byte)0;

        // Packs the bytes from most to least significant: bytes[3]<<24 | bytes[2]<<16 |
        // bytes[1]<<8 | bytes[0]. For "1.0.0" this gives 0x01000000 = 16777216.
        for (int i = 3; i >= 0; --i)
        {
            num <<= 8;
            num |= bytes[i];
        }
        return num;
    }

    private void Update()
    {
        // haveClean latches after the first frame in which Caching is ready, so the check below
        // runs once per instance.
        if (haveClean) return;
        if (UnityEngine.Caching.ready)
        {
            haveClean = true;
            // needCleanCache is set by CheckDownloadAsset on a fresh install or a resource-version
            // change. In that case the cache is cleared without checking its size.
            if (needCleanCache)
            {
                needCleanCache = false;
                LOGHelper.Log("cache clean begin...");
                Caching.CleanCache();
                LOGHelper.Log("cache clean finished!");
            }
            else
            {
                LOGHelper.Log("cacheing.occupied:", Caching.spaceOccupied);
                LOGHelper.Log("cacheing.enable:", Caching.enabled);
                LOGHelper.Log("cacheing.maximumAvailableDiskSpace:", Caching.maximumAvailableDiskSpace);
                LOGHelper.Log("cacheing.ready:", Caching.ready);
                LOGHelper.Log("cacheing.spaceFree:", Caching.spaceFree);
                // Space in use is the maximum available disk space minus the free space.
                long inused = (Caching.maximumAvailableDiskSpace - Caching.spaceFree);
                LOGHelper.Log("cacheing.inused:", inused);
				// 300 * 1024 * 1024 = 314572800 bytes; the cache is cleared only when usage
				// reaches that amount.
				if (inused >= 300 * 1024 * 1024)
                {
                    LOGHelper.Log("cache clean begin...");
                    Caching.CleanCache();
                    LOGHelper.Log("cache clean finished!");
                }
            }
        }
    }

    /// <summary>
    /// dsMemory is refreshed at most every 5 seconds in OnGUI. Time.time stops while timeScale is
    /// 0, so it is not refreshed during a pause.
    /// </summary>
    string dsMemory = "0";
    float fCurtime = 0f;
    void OnGUI()
    {
        // The memory overlay and battle overlay are drawn only when CoreEntry.AllFunctionOpen is
        // true.
        bool open = CoreEntry.AllFunctionOpen;
        if (open)
        {
            GUIStyle label1Style = new GUIStyle();
            label1Style.normal.background = null; //这是设置背景填充的  
            label1Style.normal.textColor = new Color(1.0f,0,0);   //设置字体颜色的  
            if ((Time.time - fCurtime) > 5.0f)
            {
                fCurtime = Time.time;
                dsMemory = GetMemory();
            }
            GUI.Label(new Rect(10, 23, 50, 30), "Mem:", label1Style);
            GUI.Label(new Rect(60, 23, 60, 30), dsMemory, label1Style);

            if (BattleUitls.CurrentBattle!=null)
            {
                 bool haveGuide = false;
                  if (null != BattleGuideMgr.Inst)
                  {
                      haveGuide = BattleGuideMgr.Inst.IsGuide();
                  }
                  if (!haveGuide)
                  {
                    // Actor and skill-flow counts are shown only when no guide is running and all
                    // three teams exist.
                    if (BattleUitls.CurrentBattle.BlueTeam != null && BattleUitls.CurrentBattle.RedTeam != null && BattleUitls.CurrentBattle.WhiteTeam != null)
                    {
                        int iObj = BattleUitls.CurrentBattle.BlueTeam.Members.Count + BattleUitls.CurrentBattle.RedTeam.Members.Count + BattleUitls.CurrentBattle.WhiteTeam.Members.Count;
                        int skillNum = BattleDriver.Instance.skillFlowMgr.GetSkillFlowNum();
                        GUI.Label(new Rect(10, 40, 60, 30), "actornum:" + iObj, label1Style);
                        GUI.Label(new Rect(10, 55, 60, 30), "skillflow:" + skillNum, label1Style);
                    }
                  }

            }
        }
    }

	private AndroidJavaObject _mainActivity;
	private AndroidJavaObject mainActivity
	{
		get
		{
			// Asks UnityPlayer.currentActivity once and caches the result after it returns
			// non-null.
			if (_mainActivity == null)
			{
				AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				if (unityPlayer != null)
				{
					_mainActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
				}
			}
			return _mainActivity;
		}
	}

	public static int m_versionType;
	private bool haveClean = false;
	private long pssSize = 0;
	//path
	private string extAssetBunldePath;        //下载路径Asset AssetBundle                       
	private string innerAssetBunldePath;      //内部路径Asset AssetBundle     
	private string streamAssetsPath;          //程序自带的streamPath     
	public string extAssetBunldePathURL;
	private string innerAssetBunldePathURL;
	private string streamAssetsPathURL;
	private string soundBankExtPath;           //声音资源路径
	private string tableResPath;               //表格资源路径
	private string downloadPath;               //下载路径
	private string versionFileName = string.Empty;
	private bool needCleanCache = false;

	public void GameProcessOnPause()
	{
		// Freezes all scaled time; GameProcessOnResume always sets 1 and does not restore any
		// earlier scale.
		Time.timeScale = 0;
	}

	public void GameProcessOnResume()
	{
		Time.timeScale = 1;
	}

	void OnApplicationPause(bool IsPause)
	{
		// In PVE or AsyncArena with a live battle, pausing sends a pause request and pauses the
		// battle, but only outside guide, Moba mode and a finished game. Otherwise nothing is
		// paused there. Any other mode, or no battle, freezes timeScale.
		if (IsPause)
		{
			//PVE暂停
            if (MobaGameType.gameType == GameType.PVE || MobaGameType.gameType == GameType.AsyncArena)
            {
                if (BattleUitls.CurrentBattle != null)
                {
                    if (!BattleUitls.CurrentBattle.IsGuideMode() && !BattleUitls.CurrentBattle.IsPVEGameFinished() && !BattleUitls.CurrentBattle.IsMobaMode())
                    {
                        //申请暂停
                        NetSyncMessage.Inst.BattleSVRBattlePauseReq(true/*暂停*/);
                        //正式对局才做下面逻辑
                        BattleUitls.CurrentBattle.OnBattlePause(true, 0);
                    }
                }
                else
                {
                    GameProcessOnPause();
                }
            }
            else 
            {
                GameProcessOnPause();
			}
		}
		else
		{
			// With a live PVE or AsyncArena battle, resume leaves timeScale alone here; in every
			// other case it is reset to 1.
			if ((MobaGameType.gameType == GameType.PVE || MobaGameType.gameType == GameType.AsyncArena) && BattleUitls.CurrentBattle != null)
			{
				//PVE恢复

			}
			else
			{
				GameProcessOnResume();
			}
            // Uses unscaled time because timeScale may still be 0 at this point.
            m_lastAppResumeTime = Time.unscaledTime;
		}
        // Every pause and resume reaches pvpLoginLogic, whichever branch ran above.
        CoreEntry.gameContext.pvpLoginLogic.OnApplicationPause(IsPause);
	}

	//asset包后缀名
	public static string AssetBundleExtension
	{
		get { return ".bytes"; }
	}

	public string ExtAssetBunldePath { get { return extAssetBunldePath; } }
	public string InnerAssetBunldePath { get { return innerAssetBunldePath; } }
	public string StreamAssetsPath { get { return streamAssetsPath; } }
	public string ExtAssetBunldePathURL { get { return extAssetBunldePathURL; } }
	public string InnerAssetBunldePathURL { get { return innerAssetBunldePathURL; } }
	public string StreamAssetsPathURL { get { return streamAssetsPathURL; } }
	public string SoundBankExtPath { get { return soundBankExtPath; } }
	public string TableResPath { get { return tableResPath; } }
	public string DownloadPath{ get { return downloadPath; } }

	//初始化路径
	private void InitAssetPath()
	{
	    versionFileName = Application.persistentDataPath + "/Ver.txt";
		// The editor check comes first, so in the editor the PC paths are used whatever the target
		// platform is.
		if (Application.isEditor)
		{
            extAssetBunldePath = Application.dataPath + "/../PersistentData/Downloads/Res/pc/";
			streamAssetsPathURL = "file://" + Application.streamingAssetsPath + "/";
			innerAssetBunldePathURL = streamAssetsPathURL + "Res/";
		}
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            streamAssetsPathURL = "file://" + Application.streamingAssetsPath + "/";
            innerAssetBunldePathURL = streamAssetsPathURL + "Res/";
            extAssetBunldePath = Application.persistentDataPath + "/Downloads/Res/ios/";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
			streamAssetsPathURL = Application.streamingAssetsPath + "/";
            innerAssetBunldePathURL = streamAssetsPathURL + "Res/";
            extAssetBunldePath = Application.persistentDataPath + "/Downloads/Res/android/";
        }
		else
		{
			streamAssetsPathURL = "file://" + Application.streamingAssetsPath + "/";
			innerAssetBunldePathURL = streamAssetsPathURL + "Res/";     
			extAssetBunldePath = Application.dataPath + "/../PersistentData/Downloads/Res/pc/";
		}
		streamAssetsPath = Application.streamingAssetsPath + "/";
		innerAssetBunldePath = streamAssetsPath + "Res/";
		extAssetBunldePathURL = "file://" + extAssetBunldePath;

		// In the editor and on PC, extAssetBunldePath lies under dataPath rather than under this
		// folder, so wiping downloadPath does not remove those bundles there.
		downloadPath = Application.persistentDataPath + "/Downloads"; 
        
        //声音资源路径
        soundBankExtPath = Application.persistentDataPath + "/Downloads/Res/Sound/";
		//Table路径
        tableResPath = Application.persistentDataPath +"/Downloads/Res/Table";

	
	}

	public bool LoadExternalLanguageFile()
	{
		// The file name comes from the current Localization.language. When the file is missing,
		// the method returns false and leaves Localization unchanged.
		string filePath = ExtAssetBunldePath + Localization.language + ".txt";
		if (File.Exists(filePath))
		{
			LOGHelper.Log("Exists! file path = ", filePath);
			ByteReader reader = new ByteReader(File.ReadAllBytes(filePath));
			LOGHelper.Log("reader.canRead = ", reader.canRead);
			Localization.Set(Localization.language, reader.ReadDictionary());
		
			return true;
		}
		else
		{
			LOGHelper.Log("Not Exists! file path = ", filePath);
		}
		return false;
	}

	//验证更新模块，一般用于游戏开发模式调试
	public bool IsStopUpdateFileExist()
	{
		// Only the presence of the file is checked; its contents are never read.
		string filePath = Application.persistentDataPath + "/StopUpdate.txt";

		if (File.Exists(filePath))
		{
			return true;
		}
		return false;
	}

	// 如果当前版本是新版, 清空下载目录
	private void CheckDownloadAsset()
	{
		bool bResult = false;
        LOGHelper.Log("[AppMgr:CheckDownloadAsset] VersionFileName = ", versionFileName);
        LOGHelper.Log("[AppMgr:CheckDownloadAsset] CurrentMainVersion = ", CurrentMainVerison);
        // Example: stored "1.13.2.30000" against current "1.14.0.39688" sets both flags. Stored
        // "1.14.0.39000" sets neither, and only the file is rewritten. A missing file sets both
        // flags.
        if (File.Exists(versionFileName))
        {
            // 读取当前程序的内容
            byte[] data = File.ReadAllBytes(versionFileName);
            if (data != null)
            {
                string strVer = System.Text.Encoding.ASCII.GetString(data, 0, data.Length);
                LOGHelper.Log("[AppMgr:CheckDownloadAsset] LocalVersion = ", strVer);
                // 主版本改变了
                if (!CurrentMainVerison.Equals(GetMainVersion(strVer)))
                {
                    LOGHelper.Log("大版本更新!");
                    bResult = true;
				}
				//小版本号改变了
				string newResVer = GetResVersion(m_programVerson);
                // GetResVersion includes the main version, so a main-version change also sets
                // needCleanCache.
                if (!newResVer.Equals(GetResVersion(strVer)))
                {
                    LOGHelper.Log("资源版本更新!");
                    //需要清除缓存
                    needCleanCache = true;
                }
            }
            else
            {
                // 读不到当前程序的版本内容, 肯定被破坏或初始状态, 需要清除下载文件
                bResult = true;
            }
        }
        else
        {
            LOGHelper.Log("全新安装!");
			// 一个文件都没有, 或者重新下载, 或者全新安装或者覆盖升级
            bResult = true;
            needCleanCache = true;
		}
		
        // The current version is written before any deletion. If writing fails, the IOException is
        // only logged, and the next launch compares against the old stored version again.
        try
        {
            // StreamWriter with only a path overwrites any earlier content, so the file always
            // holds just the full four-part CurrentVerison.
            StreamWriter sw = new StreamWriter(versionFileName);
            if (sw != null)
            {
                LOGHelper.Log("[AppMgr]CheckDownloadAsset WriteVersion Succcess!");
                sw.Write(CurrentVerison);
                sw.Flush();
                sw.Close();
            }
            else
            {
                LOGHelper.LogError("[AppMgr]CheckDownloadAsset Writer is null!");
            }
        }
        catch (System.IO.IOException oException)
        {
            LOGHelper.LogError("SaveVersionToFile, IOException:" + oException.ToString());
        }

		if (bResult)
		{
            if (Directory.Exists(downloadPath))
            {
                // The recursive delete also removes the Sound and Table folders, which live under
                // Downloads.
                Directory.Delete(downloadPath, true);
            }
            Directory.CreateDirectory(downloadPath);
            Directory.CreateDirectory(downloadPath + "/Res");
            // CreateDirectory also creates missing parent folders, and does nothing when the
            // folder already exists.
            Directory.CreateDirectory(extAssetBunldePath);
			Directory.CreateDirectory(tableResPath);
		}
	}

	/// <summary>
	/// Any exception from the native queries is caught and logged, so device reporting can never
	/// abort Awake.
	/// </summary>
	private void CheckDeviceInfo()
	{
		try
		{
			LOGHelper.Log("系统版本: Level ", HWInfo.getSDKVersion());
			string strMemInfo = string.Empty;
			// GetRemainMemory returns MB, and SystemInfo.systemMemorySize is in MB too. For
			// example, 1024 of 4096 logs 25%.
			long usedMem = (long)GetRemainMemory();
			long userTotalMem = SystemInfo.systemMemorySize;
			if (userTotalMem>0)
				strMemInfo = "内存可用占比: " + usedMem + "M( " + (float)usedMem / (float)userTotalMem * 100.0f + "% )";
			else
				strMemInfo = "无法获取内存使用情况";
			LOGHelper.Log(strMemInfo);
			string strSDInfo = string.Empty;
			long usedMem2 = HWInfo.getSDAvaliableMemSize();
			long userTotalMem2 = HWInfo.getSDTotleMemSize();
			// A total of 0 or less is reported as unavailable, which also avoids dividing by zero.
			if (userTotalMem2>0)
				strSDInfo = "SD卡可用占比: " + usedMem2 + "M( " + (float)usedMem2 / (float)userTotalMem2 * 100.0f + "% )";
			else
				strSDInfo = "无法获取SD卡使用情况";
			LOGHelper.Log(strSDInfo);
		}
		catch (System.Exception ex)
		{
			LOGHelper.LogError("[AppMgr]CheckDeviceInfo: Error Info ", ex.Message);
		}
	}

	public static string GetDeviceHardWare()
	{
		// Device type and name are joined with a tab, and angle brackets are swapped for double
		// quotes, so "<A>" becomes "\"A\"".
		string hardWare = SystemInfo.deviceType + "\t" + SystemInfo.deviceName;
		hardWare = hardWare.Replace('<', '\"');
		hardWare = hardWare.Replace('>', '\"');

		return hardWare;
	}

	public static string GetDeviceSoftWare()
	{
		return SystemInfo.operatingSystem;
	}

	/// <summary>
	/// android获取apn
	/// </summary>
	/// <returns></returns>
	public static string GetDeviceApn()
	{
		string apn = string.Empty;

		apn = Android.Instance.GetApn();

		return apn;
	}

	public static string GetMemory()
	{
		string mem = string.Empty;

		// Always returns "0", which is what the OnGUI overlay displays.
		mem = "0";
		return mem;
	}

	/// <summary>
	/// 取游戏内存大小，单位KB
	/// </summary>
	/// <returns></returns>
	public static ulong GetGameMemory()
	{
		ulong mem = 0;
		try
		{
			// Divides the native value by 1024. Any exception, including from the native call,
			// yields 0.
			mem = Android.Instance.GetGameMemory();
			mem = mem / 1024;
		}
		catch
		{
			mem = 0;
		}
		return mem;
	}

	/// <summary>
	/// 取系统可用内存大小（MB）
	/// </summary>
	/// <returns></returns>
	public static ulong GetRemainMemory()
	{
		ulong mem = 0;
		try
		{
			mem = Android.Instance.GetMemroyRemainning();
			// Divides by 1048576 (1024*1024), so 3221225472 becomes 3072. Any exception yields 0.
			mem = mem / 1048576;
		}
		catch
		{
			mem = 0;
		}
		return mem;
	}
    private static int m_gameCpu = 0;
    private static int m_sysCpu = 0;
    public static void CalcCpu()
    {
    }

    /// <summary>
    /// 获取游戏CPu，单位%
    /// </summary>
    /// <returns></returns>
    public static int GetGameCpu()
    {
        return m_gameCpu;
    }

    /// <summary>
    /// 获取系统可用CPU，单位%
    /// </summary>
    /// <returns></returns>
    public static int GetRemainCpu()
    {
        return m_sysCpu;
    }

    /// <summary>
    /// 获取网络类型
    /// </summary>
    /// <returns>-1:无网络 2:2G、3:3G 4:4G 5:wifi</returns>
    public static int getTelephonyNetwork()
    {
        // -1 is kept when the native call throws, which matches the documented "no network" code.
        int networkType = -1;
        try
        {
            networkType = Android.Instance.getTelephonyNetwork();
        }
        catch
        {
        }
        return networkType;

    }

}
