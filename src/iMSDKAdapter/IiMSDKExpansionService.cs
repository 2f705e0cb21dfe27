using Apollo;

namespace iMSDKAdapter
{
    /// <summary>
    /// Expansion-file download contract. Google Play Games and in-app purchase must be set up
    /// before Initialize. Abort, Pause and Continue match the app's exit, pause and resume, and
    /// apply only to the Japan version.
    /// </summary>
    public interface IiMSDKExpansionService : IApolloServiceBase
    {
        /// <summary>
        /// API版本3.1支持，安装expansion等文件，依托Google Play，需提前初始化GooglePlayGames以及内购
        /// </summary>
        /// <param name="initInfo">初始化信息</param>
        /// <param name="onStateChanged">状态改变回调函数</param>
        /// <param name="onProgress">下载文件进度回调函数</param>
        /// <returns>是否初始化成功</returns>
        bool Initialize(IMSDKExpansionInitInfo initInfo,
                        ExpansionStateChangeDelegate onStateChanged = null,
                        ExpansionProgressDelegate onProgress = null);

        /// <summary>
        /// API版本3.1支持，应用退出时调用(Japan版独有)，用于停止下载
        /// </summary>
        void AbortDownload();

        /// <summary>
        /// API版本3.1支持，应用暂停时调用(Japan版独有)，用于暂停下载
        /// </summary>
        void PauseDownload();

        /// <summary>
        /// API版本3.1支持，应用继续时调用(Japan版独有)，用于继续下载
        /// </summary>
        void ContinueDownload();
    }
}
