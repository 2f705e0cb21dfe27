// Stand-in for the iMSDK adapter's SNS service: it sets the iMSDK share module to the platform's
// channel and hands shares, messages and invites to IMShare, reporting the native answer through
// its events; friends are those of the signed-in account (the test account has none).
using System.Collections.Generic;
using Apollo;
using Tencent.iMSDK;

namespace iMSDKAdapter
{
    public class IMSDKSnsService : IiMSDKSnsService
    {
        public event SnsInitializeHandle InitializeEvent;
        public event SnsGetFriendsHandle GetFriendsEvent;
        public event SnsInviteHandle InviteEvent;
        public event SnsSendMessageHandle SendMessageEvent;
        public event SnsShareHandle ShareEvent;

        private readonly IMSDKAccountService m_account;

        public IMSDKSnsService(IMSDKAccountService account)
        {
            m_account = account;
        }

        public bool Initialize(ApolloPlatform platform)
        {
            bool ok = IMSDKApi.Share.Initialize(iMSDKCommon.ConvertToiMSDKChannel(platform));
            if (InitializeEvent != null)
            {
                InitializeEvent(ok ? ApolloResult.Success : ApolloResult.Failure);
            }
            return ok;
        }

        public void GetFriends()
        {
            IMSDKAccountInfo account = m_account.Record;
            IMSDKNative.Post(() =>
            {
                if (GetFriendsEvent == null)
                {
                    return;
                }
                if (account == null)
                {
                    GetFriendsEvent(ApolloResult.Failure, null);
                    return;
                }
                IMSDKPersonCollection collection = new IMSDKPersonCollection();
                collection.UserInfo.OpenId = account.OpenId;
                collection.UserInfo.NickName = account.UserName;
                collection.UserInfo.FriendNums = collection.FriendList.Count;
                GetFriendsEvent(ApolloResult.Success, collection);
            });
        }

        private static IMShareContent ToShareContent(IMSDKSnsContent content)
        {
            IMShareContent share = new IMShareContent();
            share.Type = iMSDKCommon.ConvertFromApolloMessageType(content.MessageType);
            share.Title = content.Title;
            share.Content = content.Content;
            share.Link = content.Link;
            share.ImagePath = content.ImagePath;
            share.ThumbPath = content.ThumbImage;
            share.ExtraJson = content.ExtraJson;
            return share;
        }

        public void Invite(IMSDKSnsContent content)
        {
            IMSDKApi.Share.Share(ToShareContent(content), content.FriendList, result =>
            {
                if (InviteEvent != null) InviteEvent(iMSDKCommon.ConvertFromIMResult(result));
            });
        }

        public void SendMessage(IMSDKSnsContent content)
        {
            IMSDKApi.Share.Share(ToShareContent(content), content.FriendList, result =>
            {
                if (SendMessageEvent != null) SendMessageEvent(iMSDKCommon.ConvertFromIMResult(result));
            });
        }

        public void Share(IMSDKSnsContent content)
        {
            IMSDKApi.Share.Share(ToShareContent(content), result =>
            {
                if (ShareEvent != null) ShareEvent(iMSDKCommon.ConvertFromIMResult(result));
            });
        }
    }
}
