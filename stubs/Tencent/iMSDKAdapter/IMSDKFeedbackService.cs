// Stand-in for the iMSDK adapter's feedback service: feedback sent is kept; there are no replies.
using System.Collections.Generic;
using Apollo;
using Tencent.iMSDK;

namespace iMSDKAdapter
{
    public class IMSDKFeedbackService : IiMSDKFeedbackService
    {
        private IMSDKFeedbackInitInfo m_info;
        public readonly List<string> Sent = new List<string>();

        public bool Initialize(IMSDKFeedbackInitInfo initInfo)
        {
            m_info = initInfo;
            return initInfo != null;
        }

        public void Send(string content)
        {
            if (m_info != null && !string.IsNullOrEmpty(content))
            {
                Sent.Add(content);
            }
        }

        public void GetNewMessageCount(GetNewMessageCallback callback = null)
        {
            IMSDKNative.Post(() => { if (callback != null) callback(m_info != null ? ApolloResult.Success : ApolloResult.Failure, 0); });
        }

        public void ShowHelpCenter(string extraJson = "", string channel = "", HelpCenterCallback callback = null)
        {
            IMSDKNative.Post(() => { if (callback != null) callback(m_info != null ? ApolloResult.Success : ApolloResult.Failure, 0); });
        }
    }
}
