using System.Collections.Generic;
using Apollo;

namespace iMSDKAdapter
{
    /// <summary>
    /// Feiliu contract for Kakao features. Every method returns void, so results come only through
    /// callbacks. The user, friend and chat queries require a callback. The others default it to
    /// null, and a null callback leaves the caller with no outcome. The count arguments set how
    /// many entries a query fetches. SendMultiChat takes the group chat's chatId, a templateId and
    /// that template's parameters; GetChatList is the listing call here. SetButtonView needs API
    /// 3.4, and the rest need 3.2.
    /// </summary>
    public interface IiMSDKFeiliuService : IApolloServiceBase
    {
        /// <summary>
        /// API版本3.2支持，显示飞流协议
        /// </summary>
        /// <param name="callback">回调函数</param>
        void ShowAgreementDialog(FeiliuServiceCallBack callback = null);

        /// <summary>
        /// API版本3.2支持，显示和管理黑名单
        /// </summary>
        /// <param name="callback">回调函数</param>
        void ShowMessageBlockDialog(FeiliuServiceCallBack callback = null);

        /// <summary>
        /// API版本3.4支持，设置Kakaotalk按钮播放
        /// </summary>
        /// <param name="pos">按钮位置</param>
        void SetButtonView(IMSDKKakaoButtonPosition pos);

        /// <summary>
        /// API版本3.2支持，注册属性
        /// </summary>
        /// <param name="properties">属性集合</param>
        /// <param name="callback">回调函数</param>
        void UpdateKakaoProfile(Dictionary<string, string> properties, FeiliuServiceCallBack callback = null);

        /// <summary>
        /// API版本3.2支持，获取用户信息
        /// </summary>
        /// <param name="callback">回调函数</param>
        void GetKakaoUserInfo(GetUserInfoCallBack callback);

        /// <summary>
        /// API版本3.2支持，获取游戏内用户信息
        /// </summary>
        /// <param name="callback">回调函数</param>
        void GetGameUserInfo(GetUserInfoCallBack callback);

        /// <summary>
        /// API版本3.2支持，获取朋友列表
        /// </summary>
        /// <param name="count">获取数量</param>
        /// <param name="callback">回调函数</param>
        void GetUnregisteredFriends(int count, GetFriendsCallBack callback);

        /// <summary>
        /// API版本3.2支持，获取朋友列表
        /// </summary>
        /// <param name="count">获取数量</param>
        /// <param name="callback">回调函数</param>
        void GetRegisteredFriends(int count, GetFriendsCallBack callback);

        /// <summary>
        /// API版本3.2支持，获取聊天列表
        /// </summary>
        /// <param name="count">获取数量</param>
        /// <param name="callback">回调函数</param>
        void GetChatList(int count, GetChatListCallBack callback = null);

        /// <summary>
        /// API版本3.2支持，群聊发送
        /// </summary>
        /// <param name="chatId">群聊id</param>
        /// <param name="templateId">模板号</param>
        /// <param name="message">对应模板的参数</param>
        /// <param name="callback">回调函数</param>
        void SendMultiChat(string chatId, string templateId, Dictionary<string, string> message,
                           FeiliuServiceCallBack callback = null);

        /// <summary>
        /// API版本3.2支持，判断用户是否是Kakao Story用户
        /// </summary>
        /// <param name="callback">回调函数</param>
        void IsKakaoStoryUser(FeiliuServiceCallBack callback = null);

        /// <summary>
        /// API版本3.2支持，Kakao Story投稿
        /// </summary>
        /// <param name="templetId">模板号</param>
        /// <param name="content">反馈内容</param>
        /// <param name="callback">回调函数</param>
        void PostKakaoStory(string templetId, string content, FeiliuServiceCallBack callback = null);
    }
}
