using from = UnityEngine;

public class Android
{
	private static Android m_instance;
	private from.AndroidJavaClass m_jc;
	private from.AndroidJavaObject m_jo;
    private from.AndroidJavaObject m_cpujo;

    public static Android Instance
    {
        get
        {
            if (null == m_instance)
            {
                m_instance = new Android();
                m_instance.Init();
            }
            return m_instance;
        }
    }

    private void Init()
    {

        if (null == m_jc)
            m_jc = new from.AndroidJavaClass("com.tencent.moba.MainActivity");

        if (null == m_jc)
        {
            LOGHelper.LogError("Platform_Android: no jc!");
            return;
        }

        if (null == m_jo)
        {
            m_jo = m_jc.GetStatic<from.AndroidJavaObject>("MobaActivity");
        }

        Log.Debug("Android.Init:OK!");
    }

    public string GetDeviceName()
    {
        return string.Empty;
    }

	public int GetScreenWidth(){
		#if UNITY_IPHONE
		return 0;
		#else
		return 0;
		#endif
	}
	public int GetScreenHeight(){
		#if UNITY_IPHONE
		return 0;
		#else
		return 0;
		#endif
	}
	public string GetMacAddress(){
        
        string sMac = string.Empty;
		return sMac != null && sMac.Length != 0 ? sMac : "0";
    }
	public string GetApn()
	{
		string sApn = string.Empty ;
		return sApn != null && sApn.Length != 0 ? sApn : "0";
	}

    public string GetApnProxy()
    {
        string sApn = string.Empty;
        return sApn != null && sApn.Length != 0 ? sApn : "0";
    }

	public int GetDpi(){
		#if UNITY_IPHONE
		return 0;
		#else
		return 0;
		#endif
	}

	public void ReFresh(){
		#if UNITY_IPHONE
		#else

		#endif
	}

	public ulong GetStorageRemainning(){

        int iNumAvaiableBlocks = m_jo.Call<int>("GeExtStorageAvailBlockCount");
        int iBlockSize = m_jo.Call<int>("GetExtStorageBlockSize");
        return (ulong) iNumAvaiableBlocks * (ulong) iBlockSize;
	}
	public ulong GetStorageTotal(){
        int iNumblocks =  m_jo.Call<int>("GetExtStorageTotalBlockCount");
        int iBlockSize = m_jo.Call<int>("GetExtStorageBlockSize");

        return (ulong) iNumblocks * (ulong) iBlockSize;
	}

	// 获取CPU使用相关信息
	public int getNumCpuCores()
	{

        return 0;
	}

	public ulong getMaxCpuFrequency()
	{
        return 0L;
	}

	public ulong getMinCpuFrequency()
	{
        return 0L;
	}

	public ulong getCurCpuFrequency()
	{
        return 0L;
	}

	public string getCpuName()
	{
        return string.Empty;
	}

	public ulong GetTotalMemroy(){

        long lTotalInternalMemorySize = m_jo.Call<long>("GetTotalInternalMemorySize");
        return (ulong)lTotalInternalMemorySize;
	}
	public ulong GetMemroyRemainning(){

		long lFreeMemorySize = m_jo.Call<long>("GetFreeMemorySize");
        return (ulong)lFreeMemorySize;
    }
	public ulong GetGameMemory(){
		long lTotalInternalMemorySize = m_jo.Call<long>("GetGameMemorySize");
		return (ulong) lTotalInternalMemorySize;
	}

	public string GetCPUUsage(){
        string cpuUsage = "0,0";
		if (m_jo != null) {
			cpuUsage = m_jo.Call<string>("GetCPUUsage");

		}
		return cpuUsage;
	}

	public int GetBatteryRemainning(){
        int iTemp = m_jo.Call<int>("GetCurReaminBattery");
        return iTemp;
    }
	public int GetBatteryTotal(){
        int iTemp = m_jo.Call<int>("GetTotalBattery");
        return iTemp;
    }
	public bool GetIsBattering(){
        bool iTemp = m_jo.Call<bool>("GetIsBattering");
        return iTemp;
    }
	public void OpenBlueToothAdapter(){

    }
	public int getTelephonyNetwork(){
		if (m_jo != null) {
			int iTemp = m_jo.Call<int>("GetTelephonyNetwork");
			return iTemp;
		}
		return -1;
    }
}
