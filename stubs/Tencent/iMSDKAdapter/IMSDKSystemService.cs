// Stand-in for the iMSDK adapter's system service: what this machine gives (not rooted, every
// permission granted as on a desktop, its own unique id, no advertising id).
using Apollo;

namespace iMSDKAdapter
{
    public class IMSDKSystemService : IApolloSystemService
    {
        public bool IsDeviceRooted()
        {
            return false;
        }

        // 0 is "granted", as the platform's permission check answers.
        public int CheckPermission(SystemPermission permission)
        {
            return 0;
        }

        public string GetUUID()
        {
            return UnityEngine.SystemInfo.deviceUniqueIdentifier;
        }

        public string GetIDFA()
        {
            return string.Empty;
        }
    }
}
