/*
 * Collects the SDK's feature modules behind one static entry point. Channel is a static field
 * created once when the class is initialized, while every other member is a property that returns
 * IMSingleton<T>.Instance each time it is read.
 */
using UnityEngine;
using Tencent.iMSDK.MiniJSON;


namespace Tencent.iMSDK
{
    public class IMSDKApi
    {
        public static IMChannel Channel = new IMChannel();
        public static IMLogin Login { get { return IMSingleton<IMLogin>.Instance; } }
        public static IMFriend Friend { get { return IMSingleton<IMFriend>.Instance; } }
        public static IMShare Share { get { return IMSingleton<IMShare>.Instance; } }
        public static IMPay Pay { get { return IMSingleton<IMPay>.Instance; } }
        public static IMStat Stat { get { return IMSingleton<IMStat>.Instance; } }
        public static IMStatExtendBugly BuglyExtend { get { return IMSingleton<IMStatExtendBugly>.Instance; } }
        /// <summary>
        /// Push and Share give the IMPush and IMShare objects, whose Initialize must be called
        /// before their other methods do any work.
        /// </summary>
        public static IMPush Push { get { return IMSingleton<IMPush>.Instance; } }
        public static IMExpansionFilesDownload ExpansionFilesDownload { get { return IMSingleton<IMExpansionFilesDownload>.Instance; } }
        public static IMFeedback Feedback { get { return IMSingleton<IMFeedback>.Instance; } }
        public static IMWebViewLite WebViewLite { get { return IMSingleton<IMWebViewLite>.Instance; } }

        public static IMUser User { get { return IMSingleton<IMUser>.Instance; } }
        public static IMLocation Location { get { return IMSingleton<IMLocation>.Instance; } }
        public static IMGame GameService { get { return IMSingleton<IMGame>.Instance; } }
        public static IMUJoy UJoy { get { return IMSingleton<IMUJoy>.Instance; } }
        public static IMLink Link { get { return IMSingleton<IMLink>.Instance; } }
        public static IMFLKK FeiLiu { get { return IMSingleton<IMFLKK>.Instance; } }
        public static IMSetup Setup { get { return IMSingleton<IMSetup>.Instance; } }
        public static IMUToy UToy { get { return IMSingleton<IMUToy>.Instance; } }
        public static IMIGAW IGAW { get { return IMSingleton<IMIGAW>.Instance; } }
    }
}
