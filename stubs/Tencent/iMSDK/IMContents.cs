// Stand-in for the iMSDK's request contents: what to share, a local notification, and the pay
// requests the adapter builds. Share content and local messages go to the native side as JSON.
using System;
using System.Collections.Generic;

namespace Tencent.iMSDK
{
    public class IMShareContent : JsonSerializable
    {
        [JsonProp("type")]
        public int Type;
        [JsonProp("title")]
        public string Title;
        [JsonProp("content")]
        public string Content;
        [JsonProp("link")]
        public string Link;
        [JsonProp("imagePath")]
        public string ImagePath;
        [JsonProp("thumbPath")]
        public string ThumbPath;
        [JsonProp("extraJson")]
        public string ExtraJson;

        public IMShareContent() { }
        public IMShareContent(String param) : base(param) { }
        public IMShareContent(object json) : base(json) { }
    }

    public class IMLocalMessage : JsonSerializable
    {
        [JsonProp("key")]
        public string Key;
        [JsonProp("title")]
        public string Title;
        [JsonProp("content")]
        public string Content;
        // Seconds since 1970-01-01 (UTC) at which the notification shows.
        [JsonProp("fireTime")]
        public long FireTime;
        [JsonProp("userInfo")]
        public Dictionary<string, object> UserInfo;

        public IMLocalMessage() { }
        public IMLocalMessage(String param) : base(param) { }
        public IMLocalMessage(object json) : base(json) { }

        public string ToUnityString()
        {
            return ToString();
        }
    }

    public class IMPayContent
    {
        public string OpenId;
        public string OpenKey;
        public string SessionId;
        public string SessionType;
        public string ZoneId;
        public string Pf;
        public string PfKey;
        public string ProductId;
        public int ProductType;
        public string PayItem;
        public bool IsDepositGameCoin;
        public string VarItem;
        public string AppId;
        public int Quantity;
        public string ResId;
        public string Country;
        public string CurrencyType;
    }

    public class IMMidasPayContent
    {
        public string OfferId;
        public string OpenId;
        public string OpenKey;
        public string Country;
        public string CurrencyType;
        public string ProductId;
        public string PayChannel;
        public string ZoneId;
        public string Extras;
        public string SessionId;
        public string SessionType;
        public string PfKey;
        public string Pf;
        public string bizType;
        public string reqType;
        public string serviceCode;
        public string DrmInfo;
        public string DiscountId;
        public string ResId;
        public string BuyGameOrGoodsOrMonth;
        public string UserExtend;
        public string Channel;
    }
}
