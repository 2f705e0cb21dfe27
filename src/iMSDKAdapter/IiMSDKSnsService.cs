using Apollo;

namespace iMSDKAdapter
{

    /// <summary>
    /// API版本3.1支持，初始化回调函数
    /// </summary>
    public delegate void SnsInitializeHandle(ApolloResult result);

    /// <summary>
    /// API版本3.1支持，获取好友回调函数
    /// </summary>
    public delegate void SnsGetFriendsHandle(ApolloResult result, IMSDKPersonCollection personCollection);

    /// <summary>
    /// API版本3.1支持，发送邀请回调函数
    /// </summary>
    public delegate void SnsInviteHandle(ApolloResult result);

    /// <summary>
    /// API版本3.1支持，发送消息回调函数
    /// </summary>
    public delegate void SnsSendMessageHandle(ApolloResult result);

    /// <summary>
    /// API版本3.1支持，分享链接回调函数
    /// </summary>
    public delegate void SnsShareHandle(ApolloResult result);


    /// <summary>
    /// Social contract. Methods return void and report only through these events, so subscribe
    /// handlers before calling. Initialize with a platform before logging in through it.
    /// SendMessage requires share authorization first, and Share requires share permission already
    /// granted. Invite, SendMessage and Share all take an IMSDKSnsContent. GetFriends delivers an
    /// IMSDKPersonCollection through GetFriendsEvent.
    /// </summary>
    public interface IiMSDKSnsService : IApolloServiceBase
    {
        /// <summary>
        /// API版本3.1支持，初始化回调函数
        /// </summary>
        event SnsInitializeHandle InitializeEvent;

        /// <summary>
        /// API版本3.1支持，获取好友回调函数
        /// </summary>
        event SnsGetFriendsHandle GetFriendsEvent;

        /// <summary>
        /// API版本3.1支持，发送邀请回调函数
        /// </summary>
        event SnsInviteHandle InviteEvent;

        /// <summary>
        /// API版本3.1支持，发送消息回调函数
        /// </summary>
        event SnsSendMessageHandle SendMessageEvent;

        /// <summary>
        /// API版本3.1支持，分享链接回调函数
        /// </summary>
        event SnsShareHandle ShareEvent;

        /// <summary>
        /// API版本3.1支持，在使用该平台登陆时请先调用该函数初始化
        /// </summary>
        /// <param name="platform">社交应用</param>
        bool Initialize(ApolloPlatform platform);

        /// <summary>
        /// API版本3.1支持，获取好友
        /// </summary>
        void GetFriends();

        /// <summary>
        /// API版本3.1支持，请求微信好友邀请游戏
        /// </summary>
        /// <param name="content">邀请内容</param>
        void Invite(IMSDKSnsContent content);

        /// <summary>
        /// API版本3.1支持，分享消息到微信, 调用该接口需要先调用分享授权接口
        /// </summary>
        /// <param name="content">分享内容</param>
        void SendMessage(IMSDKSnsContent content);


        /// <summary>
        /// API版本3.1支持，分享URL应事先开通分享权限
        /// </summary>
        /// <param name="content">分享内容</param>
        void Share(IMSDKSnsContent content);
    }
}
