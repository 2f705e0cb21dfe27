// Stand-in for the iMSDK's log: writes through the engine's log at or above the level set.
namespace Tencent.iMSDK
{
    public class IMLog
    {
        public enum Level
        {
            Off = 0,
            Error = 1,
            Debug = 3,
        }

        private static Level s_level = Level.Debug;

        public static void setLevel(Level level)
        {
            s_level = level;
        }

        public static void Log(string message)
        {
            if (s_level >= Level.Debug)
            {
                UnityEngine.Debug.Log("[iMSDK] " + message);
            }
        }

        public static void LogError(string message)
        {
            if (s_level >= Level.Error)
            {
                UnityEngine.Debug.LogError("[iMSDK] " + message);
            }
        }
    }
}
