using System.Collections.Generic;
using Apollo;

namespace iMSDKAdapter
{
    /// <summary>
    /// API版本3.1支持，push推送接口
    /// </summary>
    public delegate void PushCallBack(ApolloResult result);

    /// <summary>
    /// API版本3.1支持，push推送接口通知
    /// </summary>
    public delegate void PushNotifyCallback(string result);

    /// <summary>
    /// Push contract. Domestic channels call Initialize first with a name from IMSDKPushChannels;
    /// overseas native channels skip it. Register must be repeated after each user login, and its
    /// account defaults to empty. Tag methods come in single and list forms and report through an
    /// optional callback. The received, clicked and shown callbacks serve domestic builds. Local
    /// notifications serve the overseas native channel, and they are removed one at a time by
    /// unique key or all at once. AddLocalNotification's userinfo carries extra data for the game
    /// and may be null.
    /// </summary>
    public interface IiMSDKPushService : IApolloServiceBase
    {
        /// <summary>
        /// API版本3.1支持，PUSH服务初始化(国内版渠道需要，海外版的原生渠道不需要)
        /// </summary>
        /// <param name="channel">推送渠道, 使用IMSDKPushChannels列表</param>
        /// <returns>是否可以被初始化</returns>
        bool Initialize(string channel);

        /// <summary>
        /// API版本3.1支持，开启Push服务, 用户登录后需要重新登录（平台：极光）
        /// </summary>
        /// <param name="account">Push绑定账号</param>
        /// <param name="callback">回调函数</param>
        void Register(string account = "", PushCallBack callback = null);

        /// <summary>
        /// API版本3.1支持，关闭Push服务（平台：极光）
        /// </summary>
        /// <param name="callback">回调函数</param>
        void Unregister(PushCallBack callback = null);

        /// <summary>
        /// API版本3.1支持，添加tag(标签)用来联动推送服务（平台：极光）
        /// </summary>
        /// <param name="tag">标签名</param>
        /// <param name="callback">回调函数</param>
        void SetTag(string tag, PushCallBack callback = null);

        /// <summary>
        /// API版本3.1支持，添加tags(标签)用来联动推送服务（平台：极光）
        /// </summary>
        /// <param name="tags">标签名列表</param>
        /// <param name="callback">回调函数</param>
        void SetTags(List<string> tags, PushCallBack callback = null);

        /// <summary>
        /// API版本3.1支持，删除tag(标签)用来取消联动推送服务（平台：极光）
        /// </summary>
        /// <param name="tag">标签名</param>
        /// <param name="callback">回调函数</param>
        void DelTag(string tag, PushCallBack callback = null);

        /// <summary>
        /// API版本3.1支持，删除tags(标签)用来取消联动推送服务（平台：极光）
        /// </summary>
        /// <param name="tags">标签名列表</param>
        /// <param name="callback">回调函数</param>
        void DelTags(List<string> tags, PushCallBack callback = null);

        /// <summary>
        /// API版本3.1支持，推送消息到达函数（平台：国内版使用）
        /// </summary>
        /// <param name="callback">回调函数</param>
        void SetNotifyRecvCallback(PushNotifyCallback callback);

        /// <summary>
        /// API版本3.1支持，推送消息点击函数（平台：国内版使用）
        /// </summary>
        /// <param name="callback">回调函数</param>
        void SetNotifyClickCallback(PushNotifyCallback callback);

        /// <summary>
        /// API版本3.1支持，应用内消息显示调用函数（平台：国内版使用）
        /// </summary>
        /// <param name="callback">回调函数</param>
        void SetNotifyShowCallback(PushNotifyCallback callback);

        /// <summary>
        /// API版本3.2支持，向Push系统添加本地推送（平台：平台：海外原生渠道）
        /// </summary>
        /// <param name="message">推送容器</param>
        /// <param name="userinfo">额外信息, 用于游戏使用</param>
        void AddLocalNotification(IMSDKLocalMessage message, Dictionary<string, string> userinfo = null);

        /// <summary>
        /// API版本3.2支持，删除本地消息（平台：平台：海外原生渠道）
        /// </summary>
        /// <param name="key">推送唯一标识</param>
        void DeleteLocalNotifications(string key);

        /// <summary>
        /// API版本3.2支持，清除所有本地推送（平台：平台：海外原生渠道）
        /// </summary>
        void ClearLocalNotifications();
    }
}
