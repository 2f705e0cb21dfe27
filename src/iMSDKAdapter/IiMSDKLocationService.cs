using Apollo;

namespace iMSDKAdapter
{
    /// <summary>
    /// GetLocation returns nothing, and the result is raised on GetLocationEvent, so subscribe
    /// before calling it.
    /// </summary>
    public interface IiMSDKLocationService : IApolloServiceBase
    {
        /// <summary>
        /// API版本3.1支持，获取地理位置信息回调函数
        /// </summary>
        event GetLocationHandle GetLocationEvent;

        /// <summary>
        /// API版本3.1支持，初始化
        /// </summary>
        /// <param name="initInfo">初始化信息</param>
        /// <returns>是否初始化成功</returns>
        bool Initialize(IMSDKLocationInitInfo initInfo);

        /// <summary>
        /// API版本3.1支持， 获取位置信息
        /// </summary>
        void GetLocation();
    }
}
