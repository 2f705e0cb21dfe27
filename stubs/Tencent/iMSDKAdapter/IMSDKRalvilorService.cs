// Stand-in for the iMSDK adapter's channel service (its own platform button, profile, friends,
// invites and events). The profile is the signed-in account's; the invitable friends are the
// channel's two test friends; answers come on a later frame.
using System.Collections.Generic;
using Apollo;
using Tencent.iMSDK;

namespace iMSDKAdapter
{
    public class IMSDKRalvilorService : IiMSDKRalvilorService
    {
        public event RalvilorLiveBroadcastCallback StartBroadcastEvent;
        public event RalvilorLiveBroadcastCallback StopBroadcastEvent;

        private static readonly string[] s_shareTypes = { "Facebook", "Google", "Line", "Twitter", "Wechat" };

        private readonly IMSDKAccountService m_account;
        private readonly List<string> m_linked = new List<string>();
        private IMSDKRalvilorChannel m_channel;
        private bool m_initialized;

        public bool PlatformShown { get; private set; }
        public IMSDKRalvilorPlatformEntity PlatformEntity { get; private set; }
        public readonly List<string> Events = new List<string>();

        public IMSDKRalvilorService(IMSDKAccountService account)
        {
            m_account = account;
        }

        public bool Initialize()
        {
            m_initialized = true;
            return true;
        }

        public void SetRalvilorChannel(IMSDKRalvilorChannel channel)
        {
            m_channel = channel;
        }

        public void ShowPlatform(IMSDKRalvilorPlatformEntity param)
        {
            PlatformEntity = param;
            PlatformShown = m_initialized;
        }

        public void HiddenPlatform(bool isHidePlatform = true)
        {
            PlatformShown = !isHidePlatform && m_initialized;
        }

        private static string LoginType(ApolloPlatform platform)
        {
            switch (platform)
            {
                case ApolloPlatform.Facebook: return "fb";
                case ApolloPlatform.GooglePlus: return "gg";
                case ApolloPlatform.Guest: return "guest";
                default: return platform.ToString().ToLowerInvariant();
            }
        }

        public void Relate2ThirdAccount(IMSDKRalvilorPlatform kind, RalvilorRelateCallback callback = null)
        {
            IMSDKAccountInfo account = m_account.Record;
            int code = account != null ? 0 : -1;
            if (account != null && !m_linked.Contains(kind.ToString()))
            {
                m_linked.Add(kind.ToString());
            }
            IMSDKNative.Post(() => { if (callback != null) callback(code); });
        }

        public void GetInvitableFriends(IMSDKRalvilorPlatform kind, RalvilorGetFriendsCallback callback = null)
        {
            IMSDKAccountInfo account = m_account.Record;
            IMSDKNative.Post(() =>
            {
                if (callback == null)
                {
                    return;
                }
                if (account == null)
                {
                    callback(ApolloResult.Failure, null);
                    return;
                }
                IMSDKRalvilorFriendList list = new IMSDKRalvilorFriendList();
                for (int i = 1; i <= 2; i++)
                {
                    IMSDKRalvilorFriendProfile friend = new IMSDKRalvilorFriendProfile();
                    friend.UserId = kind.ToString().ToLowerInvariant() + "-friend-" + i;
                    friend.UserName = "TestFriend" + i;
                    friend.Width = 50;
                    friend.Height = 50;
                    friend.IsSilhouette = true;
                    friend.ImageUrl = string.Empty;
                    list.FriendList.Add(friend);
                }
                callback(ApolloResult.Success, list);
            });
        }

        public void GetUserProfile(IMSDKRalvilorPlatform kind, int width, int height, RalvilorGetuserProfileCallback callback = null)
        {
            IMSDKAccountInfo account = m_account.Record;
            IMSDKNative.Post(() =>
            {
                if (callback == null)
                {
                    return;
                }
                if (account == null)
                {
                    callback(ApolloResult.Failure, null);
                    return;
                }
                IMSDKRalvilorUserProfile profile = new IMSDKRalvilorUserProfile();
                profile.LoginType = LoginType(account.Platform);
                profile.UserName = account.UserName;
                profile.UserId = account.UserId;
                profile.Gender = account.UserSex == 1 ? "male" : account.UserSex == 2 ? "female" : string.Empty;
                profile.ImageUrl = account.UserPortrait;
                callback(ApolloResult.Success, profile);
            });
        }

        // The invite goes to the friends given; without any the invite fails.
        public void InviteFriends(IMSDKRalvilorInviteContent inviteFriendsContent, List<IMSDKRalvilorFriendProfile> listFriendsProfile, RalvilorInviteCallback callback = null)
        {
            IMSDKRalvilorInviteResult result = new IMSDKRalvilorInviteResult();
            if (listFriendsProfile != null)
            {
                foreach (IMSDKRalvilorFriendProfile friend in listFriendsProfile)
                {
                    result.FriendIds.Add(friend.UserId);
                }
            }
            ApolloResult code = m_account.Record != null && result.FriendIds.Count > 0 ? ApolloResult.Success : ApolloResult.Failure;
            IMSDKNative.Post(() => { if (callback != null) callback(code, code == ApolloResult.Success ? result : null); });
        }

        public bool IsSupportShareWithType(string type)
        {
            return System.Array.IndexOf(s_shareTypes, type) >= 0;
        }

        public string GetFacebookID()
        {
            IMSDKAccountInfo account = m_account.Record;
            return account != null && account.Platform == ApolloPlatform.Facebook ? account.UserId : null;
        }

        public string GetLoginParameter(string key)
        {
            IMSDKAccountInfo account = m_account.Record;
            if (account == null)
            {
                return null;
            }
            switch (key)
            {
                case "userid": return account.UserId;
                case "openid": return account.OpenId;
                case "nickname": return account.UserName;
                case "logintype": return LoginType(account.Platform);
                default: return null;
            }
        }

        public void ReportEvent(string key, string body)
        {
            Events.Add(key + ":" + body);
        }

        public void StartLiveBroadcast()
        {
            IMSDKNative.Post(() => { if (StartBroadcastEvent != null) StartBroadcastEvent(m_initialized, m_initialized ? "started" : "not initialized"); });
        }

        public int GetSystemVersion()
        {
            return System.Environment.OSVersion.Version.Major;
        }
    }
}
