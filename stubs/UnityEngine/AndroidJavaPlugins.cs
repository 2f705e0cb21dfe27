// Stand-in for the Java classes the game's Android build carries: java.lang.String, and the game's
// hardware-info plugin (com.DefaultCompany.HWInfo), which reads this machine's processor, memory and
// disk as the plugin reads the phone's. Any other class or method answers nothing.
using System;
using System.IO;

namespace UnityEngine
{
    internal static class AndroidJavaPlugins
    {
        internal static object Call(string className, object[] ctorArgs, string method, object[] args)
        {
            switch (className + "." + method)
            {
                case "java.lang.String.toCharArray": return ((string)ctorArgs[0]).ToCharArray();
                case "java.lang.String.toString": return (string)ctorArgs[0];
                case "com.DefaultCompany.HWInfo.CPUInfo.getCpuName": return JavaString(CpuInfoField("model name"));
                case "com.DefaultCompany.HWInfo.CPUInfo.getNumCores": return Environment.ProcessorCount;
                case "com.DefaultCompany.HWInfo.CPUInfo.getMaxCpuFreq": return JavaString(CpuMHz("cpuinfo_max_freq"));
                case "com.DefaultCompany.HWInfo.CPUInfo.getCurCpuFreq": return JavaString(CpuMHz("scaling_cur_freq"));
                case "com.DefaultCompany.HWInfo.MemoryInfo.getRomTotleMemSize": return MemInfoBytes("MemTotal");
                case "com.DefaultCompany.HWInfo.MemoryInfo.getRomAvailableMemSize": return MemInfoBytes("MemAvailable");
                case "com.DefaultCompany.HWInfo.MemoryInfo.getSDTotleMemSize": return new DriveInfo(Application.persistentDataPath).TotalSize;
                case "com.DefaultCompany.HWInfo.MemoryInfo.getSDAvailableMemSize": return new DriveInfo(Application.persistentDataPath).AvailableFreeSpace;
            }
            return null;
        }

        private static AndroidJavaObject JavaString(string value) { return new AndroidJavaObject("java.lang.String", value); }

        private static string[] ReadLines(string file)
        {
            try { return File.ReadAllLines(file); }
            catch (Exception) { return new string[0]; }
        }

        private static string CpuInfoField(string field)
        {
            foreach (string line in ReadLines("/proc/cpuinfo"))
                if (line.StartsWith(field)) return line.Substring(line.IndexOf(':') + 1).Trim();
            return string.Empty;
        }

        // The plugin gives the frequency in MHz as text, empty when the machine does not tell it.
        private static string CpuMHz(string sysFile)
        {
            string[] khz = ReadLines("/sys/devices/system/cpu/cpu0/cpufreq/" + sysFile);
            long v;
            if (khz.Length > 0 && long.TryParse(khz[0].Trim(), out v)) return (v / 1000).ToString();
            double mhz;
            return double.TryParse(CpuInfoField("cpu MHz"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out mhz) ? ((long)mhz).ToString() : string.Empty;
        }

        private static long MemInfoBytes(string field)
        {
            foreach (string line in ReadLines("/proc/meminfo"))
            {
                if (!line.StartsWith(field + ":")) continue;
                long kb;
                if (long.TryParse(line.Substring(field.Length + 1).Trim().Split(' ')[0], out kb)) return kb * 1024;
            }
            return 0L;
        }
    }
}
