// Stand-in for the Apollo SDK's account types: the signed-in account with its tokens, and the
// account service's contract that the iMSDK adapter implements.
using System.Collections.Generic;

namespace Apollo
{
    public enum ApolloPlatform
    {
        None = 0,
        Wechat = 1,
        QQ = 2,
        WTLogin = 3,
        QQHD = 4,
        Guest = 5,
        Facebook = 6,
        GooglePlay = 7,
        GooglePlus = 8,
        AppleGameCenter = 9,
        Gmei = 10,
        Link = 11,
        Kakao = 12,
        Garena = 13,
        BeeTalk = 14,
        Twitter = 15,
        Email = 16,
        Line = 17,
        Toy = 18,
        Ralvilor = 19,
        MTO = 20,
        Stove = 21,
    }

    public enum ApolloTokenType
    {
        None = 0,
        Access = 1,
        Refresh = 2,
        Pay = 3,
    }

    public class ApolloToken
    {
        public ApolloTokenType Type;
        public string Value;
        public long Expire;
    }

    public class ApolloAccountInfo : ApolloBufferBase
    {
        public ApolloPlatform Platform;
        public string OpenId;
        public string UserId;
        public List<ApolloToken> TokenList = new List<ApolloToken>();

        public ApolloToken GetToken(ApolloTokenType type)
        {
            foreach (ApolloToken token in TokenList)
            {
                if (token.Type == type) return token;
            }
            return null;
        }

        public override void WriteTo(ApolloBufferWriter writer)
        {
            writer.Write(Platform);
            writer.Write(OpenId);
            writer.Write(UserId);
            writer.Write(TokenList.Count);
            foreach (ApolloToken token in TokenList)
            {
                writer.Write((int)token.Type);
                writer.Write(token.Value);
                writer.Write(token.Expire);
            }
        }

        public override void ReadFrom(ApolloBufferReader reader)
        {
            reader.Read(ref Platform);
            reader.Read(ref OpenId);
            reader.Read(ref UserId);
            int count = 0;
            reader.Read(ref count);
            TokenList = new List<ApolloToken>(count);
            for (int i = 0; i < count; i++)
            {
                ApolloToken token = new ApolloToken();
                int type = 0;
                reader.Read(ref type);
                token.Type = (ApolloTokenType)type;
                reader.Read(ref token.Value);
                reader.Read(ref token.Expire);
                TokenList.Add(token);
            }
        }
    }

    public delegate void AccountInitializeHandle(ApolloResult result, ApolloBufferBase initInfo);
    public delegate void AccountLoginHandle(ApolloResult result, ApolloAccountInfo accountInfo);
    public delegate void AccountLogoutHandle(ApolloResult result);
    public delegate void AccountResetHandle(ApolloResult result);
    public delegate void RefreshAccessTokenHandler(ApolloResult result, List<ApolloToken> tokenList);

    public interface IApolloAccountService
    {
        event AccountInitializeHandle InitializeEvent;
        event AccountLoginHandle LoginEvent;
        event AccountLogoutHandle LogoutEvent;
        event AccountResetHandle ResetEvent;
        event RefreshAccessTokenHandler RefreshAtkEvent;
        void Initialize(ApolloBufferBase initInfo);
        void Login(ApolloPlatform platform);
        void Logout();
        ApolloResult GetRecord(ref ApolloAccountInfo accountInfo);
        bool IsPlatformInstalled(ApolloPlatform platform);
        string GetAppId(ApolloPlatform platform);
    }
}
