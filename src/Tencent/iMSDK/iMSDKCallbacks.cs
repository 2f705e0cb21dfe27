/*
 * Declares result callback delegates and one download-state enum. Most delegates take a single
 * result object; a few take strings, ints or a progress pair, and two return bool. Nothing here
 * stores state or fixes call order; a delegate only fixes the signature a handler needs. Many
 * delegates share a parameter type yet remain distinct types, so a handler built for one is not
 * accepted where another is expected unless it is wrapped.
 */
namespace Tencent.iMSDK
{
    /// <summary>
    /// This delegate returns bool. When several handlers are combined into one delegate, invoking
    /// it yields only the last handler's return value.
    /// </summary>
    public delegate bool AcceptedOBBDelegate(string length);
    public delegate void BindInfoCallback(IMBindInfoResult result);
    /// <summary>
    /// Its shape matches iMSDKAdapter.ExpansionProgressDelegate, but the two types do not convert
    /// into each other.
    /// </summary>
    public delegate void DownloadProgressDelegate(int curProgress, int total);
    /// <summary>
    /// It returns bool with the same last-handler rule. iMSDKAdapter.ExpansionStateChangeDelegate
    /// returns void and takes IMSDKDownloadState, so wrapping one as the other needs a cast of the
    /// state and a chosen return value.
    /// </summary>
    public delegate bool DownloadStateChangeDelegate(IMDownloadState state);
    public delegate void RalvilorGetFriendCallback(RalvilorFriendResult result);
    public delegate void RalvilorGetuserProfileCallback(RalvilorUserProfile result);
    public delegate void RalvilorInviteFriendsCallback(RalvilorInviteFriendsResult result);
    /// <summary>
    /// This has the same signature as iMSDKAdapter.RalvilorLiveBroadcastCallback but is a separate
    /// delegate type. C# does not convert between the two, so passing a handler across needs a
    /// wrapping lambda or a new delegate built from the other's Invoke.
    /// </summary>
    public delegate void RalvilorLiveBroadcastCallback(bool show, string result);
    public delegate void RalvilorRelate2ThirAccountCallback(int code);
    public delegate void FLKKBindCallback(IMLoginResult bindResult);
    /// <summary>
    /// FLKKCallback is one of several delegates here taking a single IMResult; GameCallback,
    /// LinkCallback and ShareCallback are others. Each is its own type, so a handler has to be
    /// wrapped to cross between them.
    /// </summary>
    public delegate void FLKKCallback(IMResult resutl);
    public delegate void FLKKChatCallback(IMFLKKChatDetailResult result);
    public delegate void FLKKFriendCallback(IMFLKKFriendProfileResult result);
    public delegate void FLKKUserCallback(IMFLKKUserProfileResult result);
    public delegate void FeedbackCallback(IMFeedbackResult result);
    public delegate void FriendCallback(IMFriendResult result);
    public delegate void GameCallback(IMResult result);
    public delegate void GetFriendsCallback(IMToyFriend result);
    public delegate void HelpCallback(IMHelpResult result);
    public delegate void IGAWCallback(IMResult result);
    public delegate void IGAWCompleteRewardCallback(IMIGAWCompleteRewardResult result);
    public delegate void IGAWCouponCallback(IMIGAWCouponResult result);
    public delegate void IGAWRequestRewardCallback(IMRewardListResult result);
    public delegate void IGAWShowPopupsCallback(string result);

    /// <summary>
    /// -1 and 10000 sit outside the 1 to 19 run and nothing is 0, so default(IMDownloadState) names
    /// no member. PAUSED_ values are 6 to 14 and FAILED_ values are 15 to 19. Every value matches
    /// iMSDKAdapter.IMSDKDownloadState member for member, so (IMSDKDownloadState)(int)state keeps
    /// the same name.
    /// </summary>
    public enum IMDownloadState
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

    public delegate void LinkCallback(IMResult result);
    public delegate void LinkStateCallback(IMLinkStateResult result);
    public delegate void LocationCallback(IMLocationResult result);
    public delegate void LoginCallback(IMLoginResult result);
    public delegate void PushCallback(IMResult result);
    /// <summary>
    /// PushNotifyCallback and IGAWShowPopupsCallback deliver a raw string rather than a result
    /// object.
    /// </summary>
    public delegate void PushNotifyCallback(string result);
    public delegate void ShareCallback(IMResult result);
    /// <summary>
    /// ShowBannerCallback and ShowEndingBannerCallback both take IMToyBannerResult but are separate
    /// types.
    /// </summary>
    public delegate void ShowBannerCallback(IMToyBannerResult result);
    public delegate void ShowDataBackupCallback(IMResult result);
    public delegate void ShowDataRestoreCallback(IMResult result);
    public delegate void ShowEndingBannerCallback(IMToyBannerResult result);
    public delegate void ShowNoticeCallback(IMToyNoticeCloseResult result);
    public delegate void ShowPlateActionPerformedCallback(IMResult result);
    public delegate void ShowSettlementFundCallback(IMResult result);
    public delegate void ShowTermsOfAgreeCallback(IMResult result);
    public delegate void UJoyBindCallback(IMUJoyBindResult result);
    public delegate void UserCallback(IMUserInfoResult result);
    public delegate void WebViewActionCallback(IMWebViewActionResult result);
    public delegate void WebViewStatusCallback(IMWebViewStatusResult result);
    public delegate void WebViewTicketCallback(IMWebViewTicketResult result);
}
