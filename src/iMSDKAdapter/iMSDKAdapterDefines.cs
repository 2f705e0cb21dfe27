/*
 * Declares the adapter's callback delegates, enumerations and two service contracts. Most
 * callbacks pair an ApolloResult with a payload. The account service extends IApolloAccountService
 * with bind, unbind, restore and bind-state calls, each taking one of these callbacks. The other
 * service adds platform show and hide, friend, profile, invite and broadcast calls, whose
 * callbacks default to null. Broadcast start and stop arrive through two events typed by this
 * namespace's RalvilorLiveBroadcastCallback. The download-state enum repeats the iMSDK one value
 * for value.
 */
using System.Collections.Generic;
using Apollo;

namespace iMSDKAdapter
{
    public delegate void AccountBindDelegate(ApolloResult result, ApolloAccountInfo responseInfo);
    /// <summary>
    /// AccountBindStateDelegate and AccountRestoreDelegate have identical parameters yet are
    /// separate types, so a handler for one cannot be passed as the other without wrapping.
    /// </summary>
    public delegate void AccountBindStateDelegate(ApolloResult result, bool state);
    public delegate void AccountRestoreDelegate(ApolloResult result, bool state);
    public delegate void AccountUnbindDelegate(ApolloResult result);

    /// <summary>
    /// Each base kind is even and its _DIALOG variant is the next odd value (TEXT 0 and TEXT_DIALOG
    /// 1, up to IMAGE 4 and IMAGE_DIALOG 5), so the low bit is 1 exactly for the dialog members.
    /// </summary>
    public enum ApolloMessageType
    {
        TEXT = 0,
        TEXT_DIALOG = 1,
        LINK = 2,
        LINK_DIALOG = 3,
        IMAGE = 4,
        IMAGE_DIALOG = 5,
    }

    public delegate void CompleteRewardCallback(ApolloResult result, string rewardKey);
    public delegate void CouponCallback(ApolloResult result, IMSDKIGAWCouponInfo couponInfo);
    public delegate void RalvilorCallBack(ApolloResult result);
    public delegate void RalvilorGetFriendsCallback(ApolloResult result, IMSDKRalvilorFriendList friendsList);
    public delegate void RalvilorGetuserProfileCallback(ApolloResult result, IMSDKRalvilorUserProfile userInfo);
    public delegate void RalvilorInviteCallback(ApolloResult result, IMSDKRalvilorInviteResult inviteResult);
    /// <summary>
    /// This matches Tencent.iMSDK.RalvilorLiveBroadcastCallback in signature only. The two are distinct
    /// delegate types, so a handler has to be wrapped to move between them.
    /// </summary>
    public delegate void RalvilorLiveBroadcastCallback(bool show, string result);
    public delegate void RalvilorRelateCallback(int code);
    public delegate void ExpansionProgressDelegate(int progress, int total);
    /// <summary>
    /// Unlike the iMSDK DownloadStateChangeDelegate, this one returns void, so a handler gives no
    /// answer back.
    /// </summary>
    public delegate void ExpansionStateChangeDelegate(IMSDKDownloadState state);
    public delegate void FeiliuServiceCallBack(ApolloResult result);
    public delegate void GameServiceCallBack(ApolloResult result);
    public delegate void GetChatListCallBack(ApolloResult result, IMSDKChatListInfo info);
    public delegate void GetFriendsCallBack(ApolloResult result, List<IMSDKKakaoFriendInfo> info);
    public delegate void GetLocationHandle(ApolloResult result, IMSDKLocationInfo loction);
    /// <summary>
    /// GetMPCallBack carries only the pay response, so its handler gets no separate ApolloResult to
    /// check.
    /// </summary>
    public delegate void GetMPCallBack(IMSDKPayResponseInfo payResponseInfo);
    public delegate void GetNewMessageCallback(ApolloResult result, int count);
    public delegate void GetProductsCallBack(ApolloResult result, List<string> productInfos);
    public delegate void GetUserInfoCallBack(ApolloResult result, IMSDKKakaoUserInfo info);
    public delegate void HelpCenterCallback(ApolloResult result, int state);
    public delegate void IGAWServiceCallback(ApolloResult result);

    /// <summary>
    /// Values run from 2 to 6 in rising order, so a &gt;= test against WARN (5) selects WARN and
    /// ERROR. Nothing is 0 or 1, so a zeroed field holds no named level.
    /// </summary>
    public enum IMSDKBuglyLevel
    {
        VERBOSE = 2,
        DEBUG = 3,
        INFO = 4,
        WARN = 5,
        ERROR = 6,
    }

    /// <summary>
    /// Its values match the iMSDK namespace's IMDownloadState exactly, including -1 and 10000, and
    /// no member is 0.
    /// </summary>
    public enum IMSDKDownloadState
    {
        UNKNOWN_STATE = -1,
        SERVICE_CONNECTED = 10000,
        IDLE = 1,
        FETCHING_URL = 2,
        CONNECTING = 3,
        DOWNLOADING = 4,
        COMPLETED = 5,
        PAUSED_NETWORK_UNAVAILABLE = 6,
        PAUSED_BY_REQUEST = 7,
        PAUSED_WIFI_DISABLED_NEED_CELLULAR_PERMISSION = 8,
        PAUSED_NEED_CELLULAR_PERMISSION = 9,
        PAUSED_WIFI_DISABLED = 10,
        PAUSED_NEED_WIFI = 11,
        PAUSED_ROAMING = 12,
        PAUSED_NETWORK_SETUP_FAILURE = 13,
        PAUSED_SDCARD_UNAVAILABLE = 14,
        FAILED_UNLICENSED = 15,
        FAILED_FETCHING_URL = 16,
        FAILED_SDCARD_FULL = 17,
        FAILED_CANCELED = 18,
        FAILED = 19,
    }

    /// <summary>
    /// Values start at 1, so a default value of 0 is no channel.
    /// </summary>
    public enum IMSDKRalvilorChannel
    {
        Google = 1,
        Ralvilor = 2,
        Longzhong = 3,
        EFD_ASUS = 4,
        EFD_FETNET = 5,
        DA_GE_DA = 6,
    }

    /// <summary>
    /// Facebook is 0, so an unset field reads as the first platform.
    /// </summary>
    public enum IMSDKRalvilorPlatform
    {
        Facebook = 0,
        kakao = 1,
        VK = 2,
        Twitter = 3,
    }

    /// <summary>
    /// Values run contiguously from 0 to 9, with Original as the default.
    /// </summary>
    public enum IMSDKType
    {
        Original = 0,
        Link = 1,
        App37Wan = 2,
        GMei = 3,
        Feiliu = 4,
        Garena = 5,
        Toy = 6,
        Ralvilor = 7,
        MTO = 8,
        Stove = 9,
    }

    /// <summary>
    /// Implementers must also supply the members of IApolloAccountService and IApolloServiceBase.
    /// The link token get and set pair works without any callback.
    /// </summary>
    public interface IiMSDKAccountService : IApolloAccountService, IApolloServiceBase
    {
        void BindChannel(ApolloBufferBase info, AccountBindDelegate callBack);
        void UnbindChannel(ApolloPlatform platform, AccountUnbindDelegate callBack);
        void RestoreFromSNS(AccountRestoreDelegate callBack);
        void QueryBindState(AccountBindStateDelegate callBack);
        void SetLinkAuthToken(string linkAuthToken);
        string GetLinkAuthToken();
    }

    public interface IiMSDKRalvilorService : IApolloServiceBase
    {
        /// <summary>
        /// Outside the implementing class these events can only be subscribed or unsubscribed, not
        /// raised. A handler of the other namespace's same-shaped delegate must be wrapped before
        /// += accepts it.
        /// </summary>
        event RalvilorLiveBroadcastCallback StartBroadcastEvent;
        event RalvilorLiveBroadcastCallback StopBroadcastEvent;
        bool Initialize();
        void ShowPlatform(IMSDKRalvilorPlatformEntity param);
        /// <summary>
        /// With no argument the call passes true. Interface defaults are bound at the call site by
        /// static type, so calling through the implementing class uses that class's own default.
        /// </summary>
        void HiddenPlatform(bool isHidePlatform = true);
        /// <summary>
        /// The callback may be omitted, and the implementation then receives null.
        /// </summary>
        void Relate2ThirdAccount(IMSDKRalvilorPlatform kind, RalvilorRelateCallback callback = null);
        void GetInvitableFriends(IMSDKRalvilorPlatform kind, RalvilorGetFriendsCallback callback = null);
        void GetUserProfile(IMSDKRalvilorPlatform kind, int width, int height, RalvilorGetuserProfileCallback callback = null);
        void SetRalvilorChannel(IMSDKRalvilorChannel channel);
        void InviteFriends(IMSDKRalvilorInviteContent inviteFriendsContent, List<IMSDKRalvilorFriendProfile> listFriendsProfile, RalvilorInviteCallback callback = null);
        bool IsSupportShareWithType(string type);
        string GetFacebookID();
        string GetLoginParameter(string key);
        void ReportEvent(string key, string body);
        void StartLiveBroadcast();
        int GetSystemVersion();
    }
}
