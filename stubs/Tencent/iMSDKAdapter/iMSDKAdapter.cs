// Stand-in for the iMSDK adapter: installed for an iMSDK type, it brings up the iMSDK's native side
// and provides Apollo with the services it adapts (account, SNS, system, webview, location,
// statistics, feedback, pay, and the channel's own service).
using Apollo;
using Tencent.iMSDK;

namespace iMSDKAdapter
{
    public class iMSDKAdapter
    {
        private static readonly iMSDKAdapter s_instance = new iMSDKAdapter();
        private bool m_installed;

        public static iMSDKAdapter Instance { get { return s_instance; } }

        public static IMSDKType SDKType = IMSDKType.Original;

        public IMSDKAccountService Account { get; private set; }

        public void Install(IMSDKType type)
        {
            SDKType = type;
            IMSDKNative.Install();
            if (m_installed)
            {
                return;
            }
            m_installed = true;
            Account = new IMSDKAccountService();
            IApollo apollo = IApollo.Instance;
            apollo.AddService(ApolloServiceType.Account, Account);
            apollo.AddService(ApolloServiceType.Sns, new IMSDKSnsService(Account));
            apollo.AddService(ApolloServiceType.System, new IMSDKSystemService());
            apollo.AddService(ApolloServiceType.Web, new IMSDKWebviewService());
            apollo.AddService(ApolloServiceType.Location, new IMSDKLocationService());
            apollo.AddService(ApolloServiceType.Statistics, new IMSDKStatisticsService());
            apollo.AddService(ApolloServiceType.Feedback, new IMSDKFeedbackService());
            apollo.AddService(ApolloServiceType.Pay, new IMSDKPayService());
            apollo.AddService(ApolloServiceType.Ralvilor, new IMSDKRalvilorService(Account));
        }
    }
}
