/*
 * Reads device hardware figures (SDK level, CPU name, core count, CPU frequencies, internal and SD
 * storage sizes) through Android Java helper objects and caches each result in a static field.
 * Each caching getter creates a fresh Java object only while its field still holds its unset value
 * (null or 0), and returns the cached value afterwards, so later changes on the device are not
 * seen. getSDKVersion queries on every call.
 */
using System;
using UnityEngine;
public class HWInfo
{
    static string cpuName;
    static uint cpuCoreNum;
    static int maxFre = 0;
    static int curFre = 0;
    static long romTotleMemSize = 0;
    static long romAvaMemSize = 0;
    static long sdTotleMemSize = 0;
    static long sdAvaMemSize = 0;
    public HWInfo ( ) {
        UInt64 xxx;
        String yyy = " s";
        UInt64.TryParse(yyy , out xxx);
    }
    public static int getSDKVersion()
    {
        AndroidJavaObject mInfo = new AndroidJavaObject("com.DefaultCompany.HWInfo.MemoryInfo");
        int sdkVersion =  mInfo.Call<int>("getSDKVersion");
        return sdkVersion;
    }

    public static string getCpuName()
    {
        if (cpuName == null)
        {
            AndroidJavaObject cpuInfo = new AndroidJavaObject("com.DefaultCompany.HWInfo.CPUInfo");
            // The Java string comes back as a Java object and is copied through toCharArray into a
            // managed string.
            AndroidJavaObject cpuNameJo = cpuInfo.Call<AndroidJavaObject> ("getCpuName");
            char[] cpuNameValue = cpuNameJo.Call<char[]> ("toCharArray");
            cpuName = new string (cpuNameValue);
        }        
        return cpuName == null ? string.Empty : cpuName;
    }

    public static uint getCpuCoreNumber()
    {
        // A reported core count of 0 is not cached, so the Java call repeats on every use.
        if (cpuCoreNum == 0)
        {
            AndroidJavaObject cpuInfo = new AndroidJavaObject("com.DefaultCompany.HWInfo.CPUInfo");
            cpuCoreNum = (uint)cpuInfo.Call<int> ("getNumCores");
        }
        return cpuCoreNum;
    }

    public static int getCpuMaxFre()
    {
        if (maxFre == 0)
        {
            AndroidJavaObject cpuInfo = new AndroidJavaObject("com.DefaultCompany.HWInfo.CPUInfo");
            string maxCpuFreq = string.Empty;
            if (cpuInfo != null)
            {
                AndroidJavaObject maxCpuFreqJo = cpuInfo.Call<AndroidJavaObject> ("getMaxCpuFreq");
                char[] maxCpuFreqChar = maxCpuFreqJo.Call<char[]> ("toCharArray");
                maxCpuFreq = new string (maxCpuFreqChar);
            }
            // An empty frequency string falls back to 100, which also stops later re-queries
            // because the field is then non-zero. Parse throws on non-numeric text, and the value
            // is parsed as unsigned 64-bit before the cast to int.
            if (maxCpuFreq != null && maxCpuFreq.Length > 0)
            {
                maxFre = (int)UInt64.Parse (maxCpuFreq);
            }
            else
            {
                maxFre = 100;
            }
        }
        return maxFre;
    }

    public static int getCpuCurFre()
    {
        if (curFre == 0)
        {
            AndroidJavaObject cpuInfo = new AndroidJavaObject("com.DefaultCompany.HWInfo.CPUInfo");
            AndroidJavaObject curFreJo = cpuInfo.Call<AndroidJavaObject> ("getCurCpuFreq");
            char[] curFreChar = curFreJo.Call<char[]> ("toCharArray");
            string curCpuFreq = new string (curFreChar);
            if (curCpuFreq != null && curCpuFreq.Length > 0)
            {
                // Same parse rule as getCpuMaxFre; because it is cached, this is the frequency at
                // the first call, not a live reading.
                curFre = (int)UInt64.Parse (curCpuFreq);
            }
            else
            {
                curFre = 100;
            }
        }
        return curFre;
    }

    public static long getRomTotleMemSize()
    {
        if (romTotleMemSize == 0)
        {
            AndroidJavaObject memInfo = new AndroidJavaObject("com.DefaultCompany.HWInfo.MemoryInfo");
            romTotleMemSize = memInfo.Call<long> ("getRomTotleMemSize");
            // The Java value is divided by 1024 twice with integer division, e.g. 3,221,225,472 →
            // 3072; anything under 1,048,576 becomes 0 and so is fetched again on the next call.
            romTotleMemSize = romTotleMemSize / 1024 / 1024;
        }
        return romTotleMemSize;
    }

    public static long getRoamAvaliableMemSize()
    {
        if (romAvaMemSize == 0)
        {
            AndroidJavaObject memInfo = new AndroidJavaObject("com.DefaultCompany.HWInfo.MemoryInfo");
            romAvaMemSize = memInfo.Call<long> ("getRomAvailableMemSize");
            romAvaMemSize = romAvaMemSize / 1024 / 1024;
        }
        return romAvaMemSize;
    }

    public static long getSDTotleMemSize()
    {
        if (sdTotleMemSize == 0)
        {
            AndroidJavaObject memInfo = new AndroidJavaObject("com.DefaultCompany.HWInfo.MemoryInfo");
            sdTotleMemSize = memInfo.Call<long> ("getSDTotleMemSize");
            sdTotleMemSize = sdTotleMemSize / 1024 / 1024;
        }
        return sdTotleMemSize;
    }

    public static long getSDAvaliableMemSize()
    {
        if (sdAvaMemSize == 0)
        {
            AndroidJavaObject memInfo = new AndroidJavaObject("com.DefaultCompany.HWInfo.MemoryInfo");
            sdAvaMemSize = memInfo.Call<long> ("getSDAvailableMemSize");
            sdAvaMemSize = sdAvaMemSize / 1024 / 1024;
        }
        return sdAvaMemSize;
    }
}
