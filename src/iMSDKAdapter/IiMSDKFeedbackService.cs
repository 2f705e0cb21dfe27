using Apollo;

namespace iMSDKAdapter
{
    /// <summary>
    /// Feedback contract. Initialize comes before Send. GetNewMessageCount returns nothing, so the
    /// count is available only through the callback. ShowHelpCenter applies only to the Japan
    /// version.
    /// </summary>
    public interface IiMSDKFeedbackService : IApolloServiceBase
    {
        /// <summary>
        /// API版本3.1支持， 初始化
        /// </summary>
        /// <param name="initInfo">初始化信息</param>
        bool Initialize(IMSDKFeedbackInitInfo initInfo);

        /// <summary>
        /// API版本3.1支持，发送反馈
        /// </summary>
        /// <param name="content">反馈内容</param>
        void Send(string content);

        /// <summary>
        /// API版本3.1支持，获取新消息数
        /// </summary>
        /// <param name="callback">回调函数</param>
        void GetNewMessageCount(GetNewMessageCallback callback = null);

        /// <summary>
        /// API版本3.1支持，打开帮助中心 (Japan版独有)
        /// </summary>
        /// <param name="extraJson">额外信息, 格式如{key1:value1;key2:[value2,value3];}</param>
        /// <param name="channel">投入的频道ID</param>
        /// <param name="callback">回调函数</param>
        void ShowHelpCenter(string extraJson = "", string channel = "", HelpCenterCallback callback = null);
    }
}
