// Stand-in for the iMSDK's result classes of the callbacks the game declares but no job reaches:
// each reads the common result fields from the native side's JSON.
using System;

namespace Tencent.iMSDK
{
    public class IMBindInfoResult : IMResult
    {
        public IMBindInfoResult() { }
        public IMBindInfoResult(String param) : base(param) { }
        public IMBindInfoResult(object json) : base(json) { }
    }

    public class RalvilorFriendResult : IMResult
    {
        public RalvilorFriendResult() { }
        public RalvilorFriendResult(String param) : base(param) { }
        public RalvilorFriendResult(object json) : base(json) { }
    }

    public class RalvilorUserProfile : IMResult
    {
        public RalvilorUserProfile() { }
        public RalvilorUserProfile(String param) : base(param) { }
        public RalvilorUserProfile(object json) : base(json) { }
    }

    public class RalvilorInviteFriendsResult : IMResult
    {
        public RalvilorInviteFriendsResult() { }
        public RalvilorInviteFriendsResult(String param) : base(param) { }
        public RalvilorInviteFriendsResult(object json) : base(json) { }
    }

    public class IMLoginResult : IMResult
    {
        public IMLoginResult() { }
        public IMLoginResult(String param) : base(param) { }
        public IMLoginResult(object json) : base(json) { }
    }

    public class IMFLKKChatDetailResult : IMResult
    {
        public IMFLKKChatDetailResult() { }
        public IMFLKKChatDetailResult(String param) : base(param) { }
        public IMFLKKChatDetailResult(object json) : base(json) { }
    }

    public class IMFLKKFriendProfileResult : IMResult
    {
        public IMFLKKFriendProfileResult() { }
        public IMFLKKFriendProfileResult(String param) : base(param) { }
        public IMFLKKFriendProfileResult(object json) : base(json) { }
    }

    public class IMFLKKUserProfileResult : IMResult
    {
        public IMFLKKUserProfileResult() { }
        public IMFLKKUserProfileResult(String param) : base(param) { }
        public IMFLKKUserProfileResult(object json) : base(json) { }
    }

    public class IMFeedbackResult : IMResult
    {
        public IMFeedbackResult() { }
        public IMFeedbackResult(String param) : base(param) { }
        public IMFeedbackResult(object json) : base(json) { }
    }

    public class IMToyFriend : IMResult
    {
        public IMToyFriend() { }
        public IMToyFriend(String param) : base(param) { }
        public IMToyFriend(object json) : base(json) { }
    }

    public class IMHelpResult : IMResult
    {
        public IMHelpResult() { }
        public IMHelpResult(String param) : base(param) { }
        public IMHelpResult(object json) : base(json) { }
    }

    public class IMIGAWCompleteRewardResult : IMResult
    {
        public IMIGAWCompleteRewardResult() { }
        public IMIGAWCompleteRewardResult(String param) : base(param) { }
        public IMIGAWCompleteRewardResult(object json) : base(json) { }
    }

    public class IMIGAWCouponResult : IMResult
    {
        public IMIGAWCouponResult() { }
        public IMIGAWCouponResult(String param) : base(param) { }
        public IMIGAWCouponResult(object json) : base(json) { }
    }

    public class IMRewardListResult : IMResult
    {
        public IMRewardListResult() { }
        public IMRewardListResult(String param) : base(param) { }
        public IMRewardListResult(object json) : base(json) { }
    }

    public class IMLinkStateResult : IMResult
    {
        public IMLinkStateResult() { }
        public IMLinkStateResult(String param) : base(param) { }
        public IMLinkStateResult(object json) : base(json) { }
    }

    public class IMToyBannerResult : IMResult
    {
        public IMToyBannerResult() { }
        public IMToyBannerResult(String param) : base(param) { }
        public IMToyBannerResult(object json) : base(json) { }
    }

    public class IMToyNoticeCloseResult : IMResult
    {
        public IMToyNoticeCloseResult() { }
        public IMToyNoticeCloseResult(String param) : base(param) { }
        public IMToyNoticeCloseResult(object json) : base(json) { }
    }

    public class IMUJoyBindResult : IMResult
    {
        public IMUJoyBindResult() { }
        public IMUJoyBindResult(String param) : base(param) { }
        public IMUJoyBindResult(object json) : base(json) { }
    }

    public class IMWebViewActionResult : IMResult
    {
        public IMWebViewActionResult() { }
        public IMWebViewActionResult(String param) : base(param) { }
        public IMWebViewActionResult(object json) : base(json) { }
    }

    public class IMWebViewStatusResult : IMResult
    {
        public IMWebViewStatusResult() { }
        public IMWebViewStatusResult(String param) : base(param) { }
        public IMWebViewStatusResult(object json) : base(json) { }
    }

    public class IMWebViewTicketResult : IMResult
    {
        public IMWebViewTicketResult() { }
        public IMWebViewTicketResult(String param) : base(param) { }
        public IMWebViewTicketResult(object json) : base(json) { }
    }
}
