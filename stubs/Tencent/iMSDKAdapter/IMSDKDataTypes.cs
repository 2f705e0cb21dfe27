// Stand-in for the iMSDK adapter's data classes: what the game passes to the adapter's services
// and what their callbacks carry. Plain fields; the pay infos also cross the Apollo buffer.
using System.Collections.Generic;
using Apollo;

namespace iMSDKAdapter
{
    public class IMSDKPersonInfo
    {
        public string OpenId;
        public string NickName;
        public int FriendNums;
    }

    public class IMSDKPersonCollection
    {
        public IMSDKPersonInfo UserInfo = new IMSDKPersonInfo();
        public List<IMSDKPersonInfo> FriendList = new List<IMSDKPersonInfo>();
    }

    public class IMSDKLocationInfo
    {
        public int Country;
        public string CountryName;
        public int Province;
        public string ProvinceName;
        public int City;
        public string CityName;
    }

    public class IMSDKLocationInitInfo
    {
        public ApolloLanguage Language;
    }

    public class IMSDKSnsContent
    {
        public ApolloMessageType MessageType;
        public string Title;
        public string Content;
        public string Link;
        public string ImagePath;
        public string ThumbImage;
        public string ExtraJson;
        public List<string> FriendList = new List<string>();
    }

    public class IMSDKRalvilorFriendProfile
    {
        public string UserName;
        public string UserId;
        public int Height;
        public int Width;
        public bool IsSilhouette;
        public string ImageUrl;
    }

    public class IMSDKRalvilorFriendList
    {
        public List<IMSDKRalvilorFriendProfile> FriendList = new List<IMSDKRalvilorFriendProfile>();
    }

    public class IMSDKRalvilorUserProfile
    {
        public string LoginType;
        public string UserName;
        public string UserId;
        public string Gender;
        public string ImageUrl;
    }

    public class IMSDKRalvilorInviteContent
    {
        public IMSDKRalvilorPlatform Kind;
        public string RoleId;
        public string ServerCode;
    }

    public class IMSDKRalvilorInviteResult
    {
        public List<string> FriendIds = new List<string>();
    }

    public class IMSDKRalvilorPlatformEntity
    {
        public string ServerCode;
        public string RoleId;
        public string RoleLevel;
        public string RoleName;
    }

    public class ExtraUrlInfo
    {
        public bool NeedToolbar = true;
        public bool UseBrowser;
    }

    public class WebviewPosition
    {
        public bool FullScreen;
        public bool Landscape;
        public int X;
        public int Y;
        public int Width;
        public int Height;
    }

    public class StatusInfo
    {
        public int State;
        public string Url;
    }

    public class IMSDKStatChannels
    {
        public List<string> Channels = new List<string>();
    }

    public class IMSDKFeedbackInitInfo
    {
        public string Language;
        public string Channel;
        public string Zone;
        public string Level;
        public string RoleId;
        public string RoleName;
        public string ServerId;
        public string ServerName;
    }

    public class IMSDKExpansionInitInfo
    {
    }

    public class IMSDKKakaoButtonPosition
    {
    }

    public class IMSDKKakaoUserInfo
    {
        public string UserId;
        public string NickName;
    }

    public class IMSDKKakaoFriendInfo
    {
        public string UserId;
        public string NickName;
    }

    public class IMSDKChatListInfo
    {
    }

    public class IMSDKIGAWUserInfo
    {
        public string UserId;
    }

    public class IMSDKIGAWRewardInfo
    {
        public string Name;
    }

    public class IMSDKIGAWCouponInfo
    {
    }

    public class IMSDKToyFriends
    {
    }

    public class IMSDKPlateParams
    {
        public string Title;
    }

    public class IMSDKLocalMessage
    {
        public string Key;
        public string Title;
        public string Content;
    }

    public class IMSDKPayInitInfo : ApolloBufferBase
    {
        public bool EnableDebugLog;
        public string OpenId;
        public string OpenKey;
        public string Environment;
        public string ZoneId;
        public string SessionType;
        public string Extras;
        public string IDC;
        public string OfferId;
        public string GooglePublicKey;

        public override void WriteTo(ApolloBufferWriter writer)
        {
            writer.Write(EnableDebugLog);
            writer.Write(OpenId);
            writer.Write(OpenKey);
            writer.Write(Environment);
            writer.Write(ZoneId);
            writer.Write(SessionType);
            writer.Write(Extras);
            writer.Write(IDC);
            writer.Write(OfferId);
            writer.Write(GooglePublicKey);
        }

        public override void ReadFrom(ApolloBufferReader reader)
        {
            reader.Read(ref EnableDebugLog);
            reader.Read(ref OpenId);
            reader.Read(ref OpenKey);
            reader.Read(ref Environment);
            reader.Read(ref ZoneId);
            reader.Read(ref SessionType);
            reader.Read(ref Extras);
            reader.Read(ref IDC);
            reader.Read(ref OfferId);
            reader.Read(ref GooglePublicKey);
        }
    }

    public class IMSDKPayInfo : ApolloBufferBase
    {
        public string OpenId;
        public string OpenKey;
        public string SessionType;
        public string ZoneId;
        public string PayItem;
        public string ProductId;
        public int ProductType;
        public bool IsDepositGameCoin;
        public string VarItem;
        public string PayChannel;
        public string Extras;
        public int Quantity;
        public string OfferId;
        public string ResId;
        public string Country;
        public string CurrencyType;
        public string BizType;
        public string ReqType;
        public string ServiceCode;
        public string DrmInfo;
        public string DiscountId;
        public string BuyGameOrGoodsOrMonth;
        public string UserExtend;
        public string Channel;

        public override void WriteTo(ApolloBufferWriter writer)
        {
            writer.Write(OpenId);
            writer.Write(OpenKey);
            writer.Write(ZoneId);
            writer.Write(PayItem);
            writer.Write(ProductId);
            writer.Write(PayChannel);
            writer.Write(Extras);
            writer.Write(Quantity);
            writer.Write(OfferId);
        }

        public override void ReadFrom(ApolloBufferReader reader)
        {
            reader.Read(ref OpenId);
            reader.Read(ref OpenKey);
            reader.Read(ref ZoneId);
            reader.Read(ref PayItem);
            reader.Read(ref ProductId);
            reader.Read(ref PayChannel);
            reader.Read(ref Extras);
            reader.Read(ref Quantity);
            reader.Read(ref OfferId);
        }
    }

    public class IMSDKPayResponseInfo : ApolloBufferBase
    {
        public ApolloResult Result;
        public string ErrorMsg;
        public int InnerCode;
        public int RetBillNo;
        public int RealSaveNum;
        public int PayChannel;
        public int PayState;
        public int ProvideState;
        public string ExtendInfo;
        public string ExtendInfo1;
        public string ExtendInfo2;
        public string ExtendInfo3;
        public int NetErrorStep;
        public string OpenId;
        public string OpenKey;
        public string SessionId;
        public string SessionType;
        public string PayItem;
        public string ProductId;
        public string Pf;
        public string PfKey;
        public bool IsDepositGameCoin;
        public int ProductType;
        public string ZoneId;
        public string VarItem;
        public string BillNo;
        public string TransactionId;
        public bool IsReprovide;
        public string GoodsInfo;

        public override void WriteTo(ApolloBufferWriter writer)
        {
            writer.Write(Result.RetCode);
            writer.Write(ErrorMsg);
            writer.Write(PayState);
            writer.Write(ProductId);
        }

        public override void ReadFrom(ApolloBufferReader reader)
        {
            int code = 0;
            reader.Read(ref code);
            Result = new ApolloResult(code);
            reader.Read(ref ErrorMsg);
            reader.Read(ref PayState);
            reader.Read(ref ProductId);
        }
    }
}
