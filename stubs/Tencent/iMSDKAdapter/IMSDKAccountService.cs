// Stand-in for the iMSDK adapter's account service. Sign-in answers, on a later frame, a signed-in
// test account of the platform asked for (its open id, user id, nick name and access/refresh
// tokens); the account is kept as the login record until logout.
using System.Collections.Generic;
using Apollo;
using Tencent.iMSDK;

namespace iMSDKAdapter
{
    public class IMSDKAccountService : IiMSDKAccountService
    {
        public event AccountInitializeHandle InitializeEvent;
        public event AccountLoginHandle LoginEvent;
        public event AccountLogoutHandle LogoutEvent;
        public event AccountResetHandle ResetEvent;
        public event RefreshAccessTokenHandler RefreshAtkEvent;

        private IMSDKAccountInfo m_record;
        private List<string> m_permissions = new List<string>();
        private string m_linkAuthToken = string.Empty;
        private readonly List<ApolloPlatform> m_bound = new List<ApolloPlatform>();

        public IMSDKAccountInfo Record { get { return m_record; } }

        public void Initialize(ApolloBufferBase initInfo)
        {
            IMSDKAccountInitInfo info = initInfo as IMSDKAccountInitInfo;
            m_permissions = info != null ? new List<string>(info.PermissionList) : new List<string>();
            if (InitializeEvent != null)
            {
                InitializeEvent(ApolloResult.Success, initInfo);
            }
        }

        public static IMSDKAccountInfo TestAccount(ApolloPlatform platform, List<string> permissions)
        {
            string name = platform.ToString().ToLowerInvariant();
            IMSDKAccountInfo info = new IMSDKAccountInfo();
            info.Platform = platform;
            info.OpenId = "test-" + name + "-openid";
            info.UserId = "test-" + name + "-user";
            info.UserName = "TestPlayer";
            info.UserBirthday = "2000-01-01";
            info.UserSex = 1;
            info.UserPortrait = string.Empty;
            info.PermissionList.AddRange(permissions);
            info.TokenList.Add(new ApolloToken { Type = ApolloTokenType.Access, Value = "test-" + name + "-access-token", Expire = 7200 });
            info.TokenList.Add(new ApolloToken { Type = ApolloTokenType.Refresh, Value = "test-" + name + "-refresh-token", Expire = 2592000 });
            return info;
        }

        public void Login(ApolloPlatform platform)
        {
            IMSDKAccountInfo info = platform == ApolloPlatform.None ? null : TestAccount(platform, m_permissions);
            IMSDKNative.Post(() =>
            {
                m_record = info;
                if (LoginEvent != null)
                {
                    LoginEvent(info != null ? ApolloResult.Success : ApolloResult.Failure, info);
                }
            });
        }

        public void Logout()
        {
            m_record = null;
            IMSDKNative.Post(() =>
            {
                if (LogoutEvent != null)
                {
                    LogoutEvent(ApolloResult.Success);
                }
            });
        }

        // Copies the login record into the info given; without a record the info is emptied.
        public ApolloResult GetRecord(ref ApolloAccountInfo accountInfo)
        {
            if (accountInfo == null)
            {
                accountInfo = new IMSDKAccountInfo();
            }
            IMSDKAccountInfo extra = accountInfo as IMSDKAccountInfo;
            if (m_record == null)
            {
                accountInfo.Decode(new IMSDKAccountInfo().Encode());
                if (extra != null)
                {
                    extra.UserName = null;
                    extra.UserBirthday = null;
                    extra.UserSex = 0;
                    extra.UserPortrait = null;
                    extra.PermissionList.Clear();
                }
                return ApolloResult.Failure;
            }
            accountInfo.Decode(m_record.Encode());
            if (extra != null)
            {
                extra.UserName = m_record.UserName;
                extra.UserBirthday = m_record.UserBirthday;
                extra.UserSex = m_record.UserSex;
                extra.UserPortrait = m_record.UserPortrait;
                extra.PermissionList = new List<string>(m_record.PermissionList);
                extra.ExtraJson = m_record.ExtraJson;
            }
            return ApolloResult.Success;
        }

        // No platform app is installed on this machine.
        public bool IsPlatformInstalled(ApolloPlatform platform)
        {
            return false;
        }

        public string GetAppId(ApolloPlatform platform)
        {
            return string.Empty;
        }

        public void BindChannel(ApolloBufferBase info, AccountBindDelegate callBack)
        {
            IMSDKAccountBindInfo bind = info as IMSDKAccountBindInfo;
            ApolloResult result = bind != null && m_record != null ? ApolloResult.Success : ApolloResult.Failure;
            if (result == ApolloResult.Success && !m_bound.Contains(bind.Platform))
            {
                m_bound.Add(bind.Platform);
            }
            IMSDKNative.Post(() => { if (callBack != null) callBack(result, m_record); });
        }

        public void UnbindChannel(ApolloPlatform platform, AccountUnbindDelegate callBack)
        {
            ApolloResult result = m_bound.Remove(platform) ? ApolloResult.Success : ApolloResult.Failure;
            IMSDKNative.Post(() => { if (callBack != null) callBack(result); });
        }

        public void RestoreFromSNS(AccountRestoreDelegate callBack)
        {
            IMSDKNative.Post(() => { if (callBack != null) callBack(ApolloResult.Failure, false); });
        }

        public void QueryBindState(AccountBindStateDelegate callBack)
        {
            IMSDKNative.Post(() => { if (callBack != null) callBack(ApolloResult.Success, m_bound.Count > 0); });
        }

        public void SetLinkAuthToken(string linkAuthToken)
        {
            m_linkAuthToken = linkAuthToken ?? string.Empty;
        }

        public string GetLinkAuthToken()
        {
            return m_linkAuthToken;
        }
    }
}
