using System.Collections.Generic;
using Apollo;

namespace iMSDKAdapter
{
    /// <summary>
    /// Statistics and crash-reporting contract. The initialize call takes the channels, and
    /// useExtendBulgy puts .extend.bulgy in front of the package name. SetLogCache takes bytes
    /// although its range is stated in KB, so the 30KB default is a value around 30000, not 30.
    /// Calling SetAutoExceptionReport or SetAutoCrashReport with no argument turns reporting off,
    /// because the default is false. ReportEvent takes the body as a string or as a parameter
    /// dictionary. ReportPurchase passes the expense as a string. SpeedTest takes host names or a
    /// host-to-port dictionary.
    /// </summary>
    public interface IiMSDKStatisticsService : IApolloServiceBase
    {
        /// <summary>
        /// API版本3.1支持，初始化
        /// </summary>
        /// <param name="channels">渠道对象</param>
        /// <param name="useExtendBulgy">是否使用ExtendBulgy的日志(在包名前添加.extend.bulgy)</param>
        /// <returns>是否被成功初始化</returns>
        bool initialize(IMSDKStatChannels channels, bool useExtendBulgy);

        /// <summary>
        /// API版本3.1支持，获取统计渠道集合
        /// </summary>
        List<string> GetFilter();

        /// <summary>
        /// API版本3.1支持，设置统计渠道集合
        /// </summary>
        /// <param name="channels">渠道ID集合</param>
        void SetFilter(List<string> channels);

        /// <summary>
        /// API版本3.1支持，清空统计渠道集合
        /// </summary>
        void ClearFilter();


        /// <summary>
        /// API版本3.1支持，设置异常日志是否自动上报，默认false
        /// </summary>
        void SetAutoExceptionReport(bool enable = false);

        /// <summary>
        /// API版本3.1支持，设置闪退日志是否自动上报，默认false
        /// </summary>
        void SetAutoCrashReport(bool enable = false);

        /// <summary>
        /// API版本3.1支持，设置CrashLog的大小，默认30KB，取值范围0-100KB
        /// </summary>
        /// <param name="byteSize">单位字节</param>
        void SetLogCache(int byteSize);


        /// <summary>
        /// API版本3.1支持，日志埋点
        /// </summary>
        /// <param name="level">日志级别</param>
        /// <param name="tag">日志Tag</param>
        /// <param name="log">日志内容</param>
        void BuglyLog(IMSDKBuglyLevel level, string tag, string log);

        /// <summary>
        /// Takes a string key and a string value, with no level or tag, unlike BuglyLog.
        /// </summary>
        void BuglyUserData(string key, string value);

        /// <summary>
        /// API版本3.1支持，上报运营事件，支持上报Gamestar应用分析和Kochava
        /// </summary>
        /// <param name="eventName">事件名称</param>
        /// <param name="eventBody">事件字典</param>
        /// <param name="realtime">是否实时更新</param>
        void ReportEvent(string eventName, string eventBody, bool realtime = false);


        /// <summary>
        /// API版本3.1支持，上报运营事件，支持上报Gamestar应用分析和Kochava
        /// </summary>
        /// <param name="eventName">事件名称</param>
        /// <param name="paramDict">事件字典</param>
        /// <param name="realtime">是否实时更新</param>
        void ReportEvent(string eventName, Dictionary<string, string> paramDict, bool realtime = false);


        /// <summary>
        /// API版本3.1支持，上报消费事件
        /// </summary>
        /// <param name="purchaseName">购买名称</param>
        /// <param name="currencyCode">货币代码</param>
        /// <param name="expense">消费数量</param>
        /// <param name="realtime">是否实时更新</param>
        void ReportPurchase(string purchaseName, string currencyCode, string expense, bool realtime = false);

        /// <summary>
        /// API版本3.1支持，GameAnalytics事件埋点，支持单个事件
        /// </summary>
        /// <param name="eventName">事件名称</param>
        /// <param name="eventBody">事件JSON体</param>
        /// <param name="stage">事件关卡</param>
        void TrackEvent(string eventName, string eventBody, int stage);

        /// <summary>
        /// API版本3.1支持，GameAnalytics事件埋点，支持整个页面
        /// </summary>
        /// <param name="pageName">页面名称</param>
        /// <param name="stage">事件关卡</param>
        void TrackPage(string pageName, int stage);

        /// <summary>
        /// API版本3.1支持，网络测速
        /// </summary>
        /// <param name="hostList">域名列表</param>
        void SpeedTest(List<string> hostList);

        /// <summary>
        /// API版本3.1支持，网络测速
        /// </summary>
        /// <param name="hostDict">字段IP与端口字段</param>
        void SpeedTest(Dictionary<string, int> hostDict);
    }
}
