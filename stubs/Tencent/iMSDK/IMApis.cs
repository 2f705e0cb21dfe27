// Stand-in for the iMSDK's API objects that IMSDKApi hands out besides push and share. Only the
// members the game calls are here: the pay API's pf string.
namespace Tencent.iMSDK
{
    public class IMChannel
    {
    }

    public class IMLogin : IMSingleton<IMLogin> { }
    public class IMFriend : IMSingleton<IMFriend> { }
    public class IMStat : IMSingleton<IMStat> { }
    public class IMStatExtendBugly : IMSingleton<IMStatExtendBugly> { }
    public class IMExpansionFilesDownload : IMSingleton<IMExpansionFilesDownload> { }
    public class IMFeedback : IMSingleton<IMFeedback> { }
    public class IMWebViewLite : IMSingleton<IMWebViewLite> { }
    public class IMUser : IMSingleton<IMUser> { }
    public class IMLocation : IMSingleton<IMLocation> { }
    public class IMGame : IMSingleton<IMGame> { }
    public class IMUJoy : IMSingleton<IMUJoy> { }
    public class IMLink : IMSingleton<IMLink> { }
    public class IMFLKK : IMSingleton<IMFLKK> { }
    public class IMUToy : IMSingleton<IMUToy> { }
    public class IMIGAW : IMSingleton<IMIGAW> { }

    public class IMPay : IMSingleton<IMPay>
    {
        // The pf names where the payment comes from: registration and login channels, the
        // platform, the app code and the account, joined with '-'.
        public string GetPf(string openId, string regChannel, string loginChannel, string appCode)
        {
            return string.Join("-", new string[] { regChannel, loginChannel, "android", appCode, openId ?? string.Empty });
        }
    }
}
