/*
 * Defines the result and data records that arrive as JSON from the native SDK layer. Each field
 * carries a JsonProp attribute naming the JSON key it is read from, so the C# name may differ from
 * the key, and JsonListProp gives the element type for list fields. Every class offers an empty
 * constructor plus constructors that pass either JSON text or an already parsed object to the
 * JsonSerializable base. IMResult holds the status codes and messages shared by all results. The
 * other *Result classes extend it, so one JSON object fills both the common codes and the
 * call-specific fields, while IMPush and IMShare build plain IMResult values from callback
 * strings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Tencent.iMSDK.MiniJSON;

namespace Tencent.iMSDK
{
    /// <summary>
    /// Holds three separate code and message pairs, read from retCode/retMsg,
    /// imsdkRetCode/imsdkRetMsg and thirdRetCode/thirdRetMsg. The key retMsg fills ErrorMsg; there
    /// is no field named RetMsg.
    /// </summary>
    public class IMResult : JsonSerializable
    {
        [JsonProp("retCode")]
        public int RetCode;
        [JsonProp("retMsg")]
        public string ErrorMsg;
        [JsonProp("imsdkRetCode")]
        public int IMSDKRetCode;
        [JsonProp("imsdkRetMsg")]
        public string IMSDKRetMsg;
        [JsonProp("thirdRetCode")]
        public int ThirdRetCode;
        [JsonProp("thirdRetMsg")]
        public string ThirdRetMsg;
        /// <summary>
        /// Declared as a string, so extra data is held as text rather than mapped to typed fields,
        /// and callers parse it themselves.
        /// </summary>
        [JsonProp("retExtraJson")]
        public string RetExtraJson;

        public IMResult()
        {
        }

        /// <summary>
        /// Passing JSON text here is how IMPush's On* handlers and IMShare.OnShare turn native
        /// callback strings into results.
        /// </summary>
        public IMResult(String param) : base(param) { }

        public IMResult(object json) : base(json) { }
    }

   
    /// <summary>
    /// Used as one element of IMFriendResult.FriendInfoList. Here the key guidUserNick fills
    /// GuidUserName, whereas the result classes map the same key to GuidUserNick.
    /// </summary>
    public class IMFriendInfo :JsonSerializable
    {
        [JsonProp("channelUserId")]
        public string ChannelUserId;
        [JsonProp("guidUserNick")]
        public string GuidUserName;
        [JsonProp("guidUserSex")]
        public int GuidUserSex;
        [JsonProp("openId")]
        public string OpenId;
        [JsonProp("guidUserPortrait")]
        public string GuidUserPortrait;

        public IMFriendInfo()
        {
        }

        public IMFriendInfo(String param) : base(param) { }

        public IMFriendInfo(object json) : base(json) { }
    }

    public class IMFriendResult : IMResult
    {
        [JsonProp("openId")]
        public string OpenId;
        [JsonProp("guidToken")]
        public string GuidToken;
        [JsonProp("guid")]
        public string Guid;
        [JsonProp("channelId")]
        public int ChannelId;
        [JsonProp("gameId")]
        public int GameId;
        [JsonProp("guidTokenExpire")]
        public int GuidTokenExpire;
        [JsonProp("guidUserNick")]
        public string GuidUserNick;
        [JsonProp("guidUserBirthday")]
        public string GuidUserBirthday;
        [JsonProp("guidUserSex")]
        public int GuidUserSex;
        [JsonProp("guidUserPortrait")]
        public string GuidUserPortrait;
        /// <summary>
        /// Count and FriendInfoList are read from separate keys, and nothing in this class ties
        /// Count to the list's length.
        /// </summary>
        [JsonProp("count")]
        public int Count;
        /// <summary>
        /// JsonListProp names IMFriendInfo as the element type, so each entry in the friendInfoList
        /// array is built as that class.
        /// </summary>
        [JsonProp("friendInfoList")]
        [JsonListProp(typeof(IMFriendInfo))]
        public List<IMFriendInfo> FriendInfoList;

        public IMFriendResult()
        {
        }

        public IMFriendResult(String param) : base(param) { }

        public IMFriendResult(object json) : base(json) { }
        
    }

    /// <summary>
    /// Keys must match exactly as written. For example, productID with a capital ID fills
    /// ProductId, payProductType fills ProductType and billno fills BillNo.
    /// </summary>
    public class IMMidasGooglePayResult : IMResult
    {
        [JsonProp("openId")]
        public string OpenId;
        [JsonProp("openKey")]
        public string OpenKey;
        [JsonProp("sessionId")]
        public string SessionId;
        [JsonProp("sessionType")]
        public string SessionType;
        [JsonProp("pf")]
        public string Pf;
        [JsonProp("pfKey")]
        public string PfKey;
        [JsonProp("zoneId")]
        public string ZoneId;
        [JsonProp("appId")]
        public string AppId;
        [JsonProp("productID")]
        public string ProductId;
        [JsonProp("payItem")]
        public string PayItem;
        [JsonProp("payProductType")]
        public int ProductType;
        [JsonProp("billno")]
        public string BillNo;
        [JsonProp("changeKey")]
        public int ChangeKey;
        [JsonProp("amt")]
        public string AMT;
        [JsonProp("from")]
        public string From;
        [JsonProp("isChangeKey")]
        public bool IsChangeKey;
        [JsonProp("isDepostGameCoin")]
        public bool IsDepostGameCoin;

        [JsonProp("varItem")]
        public string VarItem;

        public IMMidasGooglePayResult()
        {
        }

        public IMMidasGooglePayResult(String param) : base(param) { }

        public IMMidasGooglePayResult(object json) : base(json) { }

    }

    public class IMPayResult : IMResult
    {
        /// <summary>
        /// These are static int fields rather than const, so they cannot serve as case labels in a
        /// switch; compare PayChannel against them with ==.
        /// </summary>
        public class PayChannelDef
        {
            public static int PAYCHANEL_UNKOWN = -1;
            public static int PAYCHANEL_GOOGLE_WALLET = 100;
            public static int PAYCHANEL_BOKU = 101;
            public static int PAYCHANEL_MOL_PIN = 102;
            public static int PAYCHANEL_MOL_EASYPAY = 103;
            public static int PAYCHANEL_MOL_WALLET = 104;
            public static int PAYCHANEL_PAYMENTWALL = 105;
            public static int PAYCHANEL_MYCARD = 106;
        }

        [JsonProp("innerCode")]
        public int InnerCode;
        [JsonProp("retBillNo")]
        public int RetBillNo;
        [JsonProp("realSaveNum")]
        public int RealSaveNum;
        /// <summary>
        /// Holds a channel code to compare with PayChannelDef; for example 100 matches
        /// PAYCHANEL_GOOGLE_WALLET and -1 matches PAYCHANEL_UNKOWN.
        /// </summary>
        [JsonProp("payChannel")]
        public int PayChannel;
        [JsonProp("payState")]
        public int PayState;    //0为成功,1为取消,2为失败 
        [JsonProp("provideState")]
        public int ProvideState;
        [JsonProp("extendInfo")]
        public string ExtendInfo;
        /// <summary>
        /// In this class the keys payReserve1 to payReserve3 fill ExtendInfo1 to ExtendInfo3, while
        /// IMMidasPayResult maps the same keys to PayReserve1 to PayReserve3.
        /// </summary>
        [JsonProp("payReserve1")]
        public string ExtendInfo1;
        [JsonProp("payReserve2")]
        public string ExtendInfo2;
        [JsonProp("payReserve3")]
        public string ExtendInfo3;

        public IMPayResult()
        {
        }

        public IMPayResult(String param) : base(param) { }

        public IMPayResult(object json) : base(json) { }
    }
    /// <summary>
    /// Built from the nested object under the info key of IMUserInfoResult. CreateTime and
    /// UpdateTime are uint, unlike the int codes elsewhere in this file.
    /// </summary>
    public class IMUserInfo : JsonSerializable
    {
        [JsonProp("guid")]
        public string Guid;
        [JsonProp("nick")]
        public string Nick;
        [JsonProp("portrait")]
        public string Portrait;             //String
        [JsonProp("sex")]
        public int Sex;
        [JsonProp("birthday")]
        public string Birthday;
        [JsonProp("email")]
        public string Email;
        [JsonProp("phone")]
        public string Phone;
        [JsonProp("mobile")]
        public string Mobile;
        [JsonProp("country")]
        public int Country;
        [JsonProp("city")]
        public int City;
        [JsonProp("address")]
        public string Address;
        [JsonProp("ip")]
        public string Ip;
        [JsonProp("createTime")]
        public uint CreateTime;       //uint
        [JsonProp("updateTime")]
        public uint UpdateTime;

        /// <summary>
        /// Each element of the sampleImgList array is kept as a string, as given by
        /// JsonListProp(typeof(string)).
        /// </summary>
        [JsonListProp(typeof(string))]
        [JsonProp("sampleImgList")]
        public List<string> sampleImgList;      //List<String>

        public IMUserInfo()
        {
        }

        public IMUserInfo(String param) : base(param) { }

        public IMUserInfo(object json) : base(json) { }


    }
    /// <summary>
    /// Combines flat user fields read from the top-level object with Info, which is typed
    /// IMUserInfo and read from the info key.
    /// </summary>
    public class IMUserInfoResult : IMResult
    {
        [JsonProp("guid")]
        public string Guid;
        [JsonProp("openId")]
        public string OpenId;
        [JsonProp("guidToken")]
        public string GuidToken;
        [JsonProp("guidTokenExpire")]
        public int GuidTokenExpire;
        [JsonProp("channelId")]
        public int ChannelId;                       //平台id，微信为0，qq为1
        [JsonProp("gameId")]
        public int GameId;
        [JsonProp("guidUserNick")]
        public string GuidUserNick;
        [JsonProp("guidUserSex")]
        public int GuidUserSex;
        [JsonProp("guidUserBirthday")]
        public string GuidUserBirthday;
        [JsonProp("guidUserPortrait")]
        public string GuidUserPortrait;
        /// <summary>
        /// This is the only field in this file whose type is another JsonSerializable class and not
        /// a list.
        /// </summary>
        [JsonProp("info")]
        public IMUserInfo Info;                     //UserInfo

        public IMUserInfoResult()
        {
        }

        public IMUserInfoResult(String param) : base(param) { }

        public IMUserInfoResult(object json) : base(json) { }
    }

    /// <summary>
    /// Carries the same user fields as IMUserInfoResult plus location data. Numeric codes and names
    /// come under separate keys, for example countryNumber fills Country and countryName fills
    /// CountryName.
    /// </summary>
    public class IMLocationResult : IMResult
    {
        [JsonProp("guid")]
        public string Guid;
        [JsonProp("openId")]
        public string OpenId;
        [JsonProp("guidToken")]
        public string GuidToken;
        [JsonProp("guidTokenExpire")]
        public int GuidTokenExpire;
        [JsonProp("channelId")]
        public int ChannelId;
        [JsonProp("gameId")]
        public int GameId;
        [JsonProp("guidUserNick")]
        public string GuidUserNick;
        [JsonProp("guidUserSex")]
        public int GuidUserSex;
        [JsonProp("guidUserBirthday")]
        public string GuidUserBirthday;
        [JsonProp("guidUserPortrait")]
        public string GuidUserPortrait;

        //LBS-start 地理位置信息

        [JsonProp("countryNumber")]
        public int Country;          // 国家
        [JsonProp("countryName")]
        public string CountryName;
        [JsonProp("provinceNumber")]
        public int Province;          // 省
        [JsonProp("provinceName")]
        public string ProvinceName;
        [JsonProp("cityNumber")]
        public int City;              // 市
        [JsonProp("cityName")]
        public string CityName;
        [JsonProp("other")]
        public int Extra;             // 0: 大陆之外的地区 1: 大陆内的地区“

        //LBS-end

        public IMLocationResult()
        {
        }

        public IMLocationResult(String param) : base(param) { }

        public IMLocationResult(object json) : base(json) { }

    }

    public class IMUJoyPayResult : IMResult
    {
        [JsonProp("userId")]
        public string UserId;

        public IMUJoyPayResult()
        {
        }

        public IMUJoyPayResult(String param) : base(param) { }

        public IMUJoyPayResult(object json) : base(json) { }
    }

    /// <summary>
    /// Used as one element of IMUJoyProductResult.ProductList. Price is a string, so it keeps
    /// whatever text form the JSON gives.
    /// </summary>
    public class IMUJoyProductInfo : JsonSerializable
    {
        [JsonProp("price")]
        public string price;
        [JsonProp("productId")]
        public string ProductId; //商品ID，以"com.tencent.ujoy.p98"开头，98为柚子币数目

        public IMUJoyProductInfo()
        {
        }

        public IMUJoyProductInfo(String param) : base(param) { }

        public IMUJoyProductInfo(object json) : base(json) { }
    }

    public class IMUJoyProductResult : IMResult
    {
        /// <summary>
        /// JsonListProp names IMUJoyProductInfo as the element type for each entry of the
        /// productList array.
        /// </summary>
        [JsonProp("productList")]
        [JsonListProp(typeof(IMUJoyProductInfo))]
        public List<IMUJoyProductInfo> ProductList;

        public IMUJoyProductResult()
        {
        }

        public IMUJoyProductResult(String param) : base(param) { }

        public IMUJoyProductResult(object json) : base(json) { }
    }

    /// <summary>
    /// Reads the same keys as IMPayResult, but names the reserve fields PayReserve1 to PayReserve3
    /// and has no PayChannelDef constants.
    /// </summary>
    public class IMMidasPayResult : IMResult
    {
        [JsonProp("innerCode")]
        public int InnerCode;
        [JsonProp("retBillNo")]
        public int RetBillNo;
        [JsonProp("realSaveNum")]
        public int RealSaveNum;
        [JsonProp("payChannel")]
        public int PayChannel;
        [JsonProp("payState")]
        public int PayState;    //0为成功,1为取消,2为失败 
        [JsonProp("provideState")]
        public int ProvideState;
        [JsonProp("extendInfo")]
        public string ExtendInfo;
        [JsonProp("payReserve1")]
        public string PayReserve1;
        [JsonProp("payReserve2")]
        public string PayReserve2;
        [JsonProp("payReserve3")]
        public string PayReserve3;

        public IMMidasPayResult()
        {
        }

        public IMMidasPayResult(String param) : base(param) { }

        public IMMidasPayResult(object json) : base(json) { }
    }

    public class IMMidasProductResult : IMResult
    {
        /// <summary>
        /// Per JsonListProp, each element of productList is built as an IMMidasPayResult.
        /// </summary>
        [JsonProp("productList")]
        [JsonListProp(typeof(IMMidasPayResult))]
        public List<IMMidasPayResult> ProductList;

        public IMMidasProductResult()
        {
        }

        public IMMidasProductResult(String param) : base(param) { }

        public IMMidasProductResult(object json) : base(json) { }
    }

    public class IMMidasPayUpdateResult : IMResult
    {
        /// <summary>
        /// Here the info key is read as a plain string, unlike IMUserInfoResult, where the same key
        /// becomes an IMUserInfo object.
        /// </summary>
        [JsonProp("info")]
        public string Info;

        public IMMidasPayUpdateResult()
        {
        }

        public IMMidasPayUpdateResult(String param) : base(param) { }

        public IMMidasPayUpdateResult(object json) : base(json) { }
    }
    public class IMIAPMPResult : IMResult
    {
        [JsonProp("openId")]
        public string OpenId;
        [JsonProp("openKey")]
        public string OpenKey;
        [JsonProp("sessionId")]
        public string SessionId;
        [JsonProp("sessionType")]
        public string SessionType;

        [JsonProp("payItem")]
        public string PayItem;
        [JsonProp("productId")]
        public string ProductId;
        [JsonProp("pf")]
        public string Pf;
        [JsonProp("pfKey")]
        public string PfKey;
        /// <summary>
        /// The keys isDepositGameCoin and billNo are written differently from isDepostGameCoin and
        /// billno in IMMidasGooglePayResult, so each class reads only its own key.
        /// </summary>
        [JsonProp("isDepositGameCoin")]
        public bool IsDepositGameCoin;
        [JsonProp("productType")]
        public int ProductType;
        [JsonProp("zoneId")]
        public string ZoneId;
        [JsonProp("varItem")]
        public string VarItem;
        [JsonProp("billNo")]
        public string BillNo;
        [JsonProp("transactionId")]
        public string TransactionId;

        [JsonProp("isReprovide")]
        public bool IsReprovide;
        [JsonProp("goodsInfo")]
        public string GoodsInfo;

        public IMIAPMPResult()
        {
        }

        public IMIAPMPResult(String param) : base(param) { }

        public IMIAPMPResult(object json) : base(json) { }
    }

}
