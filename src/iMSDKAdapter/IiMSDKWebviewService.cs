using Apollo;

namespace iMSDKAdapter
{
    /// <summary>
    /// API版本3.1支持，WebView回调函数
    /// </summary>
    public delegate void WebviewOpenUrlHandle(ApolloResult result, int state);

    /// <summary>
    /// API版本3.1支持，获取Ticket回调函数
    /// </summary>
    public delegate void WebViewGetTicketCallback(ApolloResult result, string ticket);

    /// <summary>
    /// API版本3.1支持，获取状态回调函数
    /// </summary>
    public delegate void WebViewGetStatusCallback(ApolloResult result, StatusInfo status);

    /// <summary>
    /// WebView contract. Initialize sets the position, and OpenUrl's settings may be null. OpenUrl
    /// returns nothing, so its outcome arrives as an int state on OpenUrlEvent. Close, GoBack,
    /// Forward and Reload report nothing. GetTicket and GetStatus require a callback, which carries
    /// the ticket string or a StatusInfo.
    /// </summary>
    public interface IiMSDKWebviewService : IApolloServiceBase
    {
        /// <summary>
        /// API版本3.1支持，WebView回调函数
        /// </summary>
        event WebviewOpenUrlHandle OpenUrlEvent;

        /// <summary>
        /// API版本3.1支持，WebView初始化
        /// </summary>
        /// <param name="positon">位置</param>
        bool Initialize(WebviewPosition positon);

        /// <summary>
        /// API版本3.1支持，打开url
        /// </summary>
        /// <param name="url">url</param>
        /// <param name="settings">WebView的一些额外配置信息</param>
        void OpenUrl(string url, ExtraUrlInfo settings = null);

        /// <summary>
        /// API版本3.1支持，关闭WebView
        /// </summary>
        void Close();

        /// <summary>
        /// API版本3.1支持，返回
        /// </summary>
        void GoBack();

        /// <summary>
        /// API版本3.1支持，前进
        /// </summary>
        void Forward();

        /// <summary>
        /// API版本3.1支持，重载
        /// </summary>
        void Reload();

        /// <summary>
        /// API版本3.1支持，获取Ticket
        /// </summary>
        /// <param name="callback">回调函数</param>
        void GetTicket(WebViewGetTicketCallback callback);

        /// <summary>
        /// API版本3.1支持，获取状态
        /// </summary>
        /// <param name="callback">回调函数</param>
        void GetStatus(WebViewGetStatusCallback callback);
    }
}
