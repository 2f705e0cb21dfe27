// Stand-in for the IIPS version callback's stage enum, which the GCloud update service (Dolphin)
// reports while it runs.
namespace IIPSMobile
{
    public class IIPSMobileVersionCallBack
    {
        public enum VERSIONSTAGE
        {
            VS_Start = 0,
            VS_CheckVersion = 1,
            VS_WaitContinue = 2,
            VS_Success = 3,
            VS_Fail = 4,
        }
    }
}
