/*
 * Decides whether game traffic may use a free-data host, and rewrites server addresses to match.
 * RequestOrder runs as a coroutine: it signs a query with GenMd5, fetches the order status and
 * stores the result in mIsOrdered. NeedRequestOrderAgain and Reset read and reset the shared flags
 * mCount, mLastTime, mGotOrder and mGettingOrder to drive retries. OpenOrder sends the user to a
 * signup page using the same signed query. FreeTrafficIsOpen, FreeTrafficIsNotice and
 * FreeTrafficBtnIsShow combine the cached network code with mIsOrdered, and FetchFreeUrl swaps in
 * GetFreeUrl's host only when FreeTrafficIsOpen is true. InitURL must run before the requests for
 * its config endpoints to take effect.
 */
using UnityEngine;
using System;
using System.Collections;
using LitJson;
using System.Security.Cryptography;
using System.Text;
using DataCenter;
using JALBEREN;

public class FreeTrafficMgr
{
    /// <summary>
    /// Target for JsonMapper; field names must match the response keys, and every value is kept as
    /// a string, so state is compared as text.
    /// </summary>
    class OrderInfo
    {
        public string retCode; //返回码 0表示成功，1表示失败
        public string retMsg; //错误信息
        public string mobile; //手机号    
        /* 2-正在开通，3-开通成功, 4-正在解约，5-解约成功， 
        （6表示未开通，又不知道之前 是否解约过，7-表示用户之前已经解过 约、合作方需要调用开通流量包接口） */
        public string state;
        public string serviceTime; //服务时间 单位天
        public string startTime; //流量包开始时间
        public string endTime; //流量包结束时间
    }
    /// <summary>
    /// Time.time at the start of the latest RequestOrder; NeedRequestOrderAgain waits more than 30
    /// seconds past it.
    /// </summary>
    private static float mLastTime = 0;
    /// <summary>
    /// Only the numeric values are used: RequestOrder compares their decimal text with
    /// OrderInfo.state.
    /// </summary>
    enum FREE_ORDER_STATE
    {
        OS_NONE = 1, //没开通过
        OS_ORDERING = 2, //正在订购
        OS_ORDERED = 3, //已开通
        OS_CANCELING = 4, //正在取消
        OS_CANCELED = 5, //取消订购成功
    };

    /// <summary>
    /// Cleared at the start of every RequestOrder, so it reads false while a query is in flight or
    /// after one fails.
    /// </summary>
    static bool mIsOrdered = false;
    private static string OPEN_ORDER_URL = "https://chong.qq.com/mobile/traffic_qmcs.shtml";
    private static string REQ_ORDER_URL = "https://chong.qq.com/tws/flowpackage/QueryOrderRelation";
    static readonly string KEY = "YOUR_SIGN_KEY";
    static readonly string CHANNEL = "YOUR_CHANNEL_ID";
    /// <summary>
    /// The epoch converted to local time, so subtracting it from DateTime.Now gives seconds since
    /// the Unix epoch.
    /// </summary>
    static readonly DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
    static readonly MD5 md5 = new MD5CryptoServiceProvider();

    /// <summary>
    /// -2 means not yet queried; the first Is* call caches the device value, and nothing here
    /// resets it.
    /// </summary>
    static int mNetwork = -2;
    static bool mGettingOrder = false;
    /// <summary>
    /// Starts true so NeedRequestOrderAgain asks for nothing before the first RequestOrder.
    /// </summary>
    static bool mGotOrder = true;
    static int mCount = 0;
    /// <summary>
    /// Overrides the three visibility checks below to true, and lets GetFreeUrl fall back to a host
    /// in debug config.
    /// </summary>
    public static bool mForceOpen = false;

    /// <summary>
    /// Replaces the endpoints only when config records 203 and 202 exist; otherwise the built-in
    /// URLs stay.
    /// </summary>
    public static void InitURL()
    {
        MobaResDBMeta.BaseConfig openOrderConfig = JALBEREN.CoreEntry.dataMgr.GetGameData<MobaResDBMeta.BaseConfig>(203);
        if(openOrderConfig != null)
        {
            OPEN_ORDER_URL = GameDataMgr.GetDBString(openOrderConfig.szValueStr);
        }

        MobaResDBMeta.BaseConfig reqOrderConfig = JALBEREN.CoreEntry.dataMgr.GetGameData<MobaResDBMeta.BaseConfig>(202);
        if(reqOrderConfig != null)
        {
            REQ_ORDER_URL = GameDataMgr.GetDBString(reqOrderConfig.szValueStr);
        }
    }

    public static bool IsChinaMobile()
    {
        // Each carrier check shares this lazy fetch; the three methods differ only in the code
        // they compare against (0, 1 or 2).
        if(mNetwork == -2)
        {
            mNetwork = AppMgr.getTelephonyNetwork();
            LOGHelper.Log("getTelephonyNetwork:", mNetwork);
        }
        return mNetwork == 0;
    }

    public static bool IsChinaUnicom()
    {
        if(mNetwork == -2)
        {
            mNetwork = AppMgr.getTelephonyNetwork();
            LOGHelper.Log("getTelephonyNetwork:", mNetwork);
        }
        return mNetwork == 1;
    }

    public static bool IsChinaTelecom()
    {
        if(mNetwork == -2)
        {
            mNetwork = AppMgr.getTelephonyNetwork();
            LOGHelper.Log("getTelephonyNetwork:", mNetwork);
        }
        return mNetwork == 2;
    }

    /// <summary>
    /// True only for network codes 1 or 2; code 0 (IsChinaMobile) does not qualify.
    /// </summary>
    public static bool IsCarrierOperator()
    {
        return IsChinaUnicom() || IsChinaTelecom();
    }

    /// <summary>
    /// Token is MD5 over openId, idType, timestamp, CHANNEL and KEY concatenated in that order,
    /// written as 32 lowercase hex digits, two per byte.
    /// </summary>
    static string GenMd5(string openId, string idType, string timeStamp)
    {
        string input = openId + idType + timeStamp + CHANNEL + KEY;
        byte[] data = md5.ComputeHash(Encoding.Default.GetBytes(input));
        StringBuilder sBuilder = new StringBuilder(data.Length);
        for(int i = 0; i < data.Length; i++)
        {
            sBuilder.Append(data[i].ToString("x2"));
        }
        return sBuilder.ToString();
    }

    /// <summary>
    /// Marks the order as fetched so no retry is scheduled; it leaves mIsOrdered unchanged.
    /// </summary>
    public static void Reset()
    {
        mCount = 0;
        mGotOrder = true;
        mGettingOrder = false;
    }

    public static bool NeedRequestOrderAgain()
    {
        // Retry needs an unfinished result, no request running, fewer than 5 attempts and over 30
        // seconds since the last start: e.g. mCount 2, started at 100, Time.time 131 gives true.
        if(!mGotOrder && !mGettingOrder && mCount < 5 && Time.time - mLastTime > 30) //请求超时 30秒
        {
            return true;
        }
        return false;
    }

    public static IEnumerator RequestOrder()
    {
        // Counted before any early exit, so skipped attempts also count toward the limit of 5.
        mCount++;
        mLastTime = Time.time;
        LOGHelper.Log("Begin RequestOrder");
        mIsOrdered = false;
        mGotOrder = false;
        mGettingOrder = true;
        // Each early exit sets mGotOrder true, which stops NeedRequestOrderAgain from retrying.
        if(LoginDataCache.CheckFlag())
        {
            mGotOrder = true;
            mGettingOrder = false;
            yield break;
        }

        if(!JALBEREN.CoreEntry.g_isDebugConfig && !IsCarrierOperator())
        {
            LOGHelper.Log("RequestOrder break");
            mGotOrder = true;
            mGettingOrder = false;
            yield break;
        }

        
        string openId = JALBEREN.CoreEntry.configMgr.OpenID;
        // Falls back to the id held by memoryServerMgr when the config one is null or empty.
        if(string.IsNullOrEmpty(JALBEREN.CoreEntry.configMgr.OpenID))
        {
            openId = JALBEREN.CoreEntry.memoryServerMgr.OpenId;
        }
        string atk = JALBEREN.CoreEntry.configMgr.AccessToken;
        // QQ maps to "2" and Wechat to "1"; other platforms abort unless debug config is on, in
        // which case "0" is sent.
        string isQQ = "0";
        if(JALBEREN.CoreEntry.configMgr.AuthPlatform == Apollo.ApolloPlatform.QQ)
        {
            isQQ = "2";
        }
        else if(JALBEREN.CoreEntry.configMgr.AuthPlatform == Apollo.ApolloPlatform.Wechat)
        {
            isQQ = "1";
        }
        else if(!JALBEREN.CoreEntry.g_isDebugConfig)
        {
            LOGHelper.Log("RequestOrder break");
            mGotOrder = true;
            mGettingOrder = false;
            yield break;
        }
        // Seconds since the epoch as int; the same value feeds both the Token hash and the
        // Timestamp parameter.
        int timestamp = (int)(DateTime.Now - startTime).TotalSeconds;
        string url = REQ_ORDER_URL + "?OutUid=" + openId
                                + "&OutUidType=" + isQQ
                                + "&Token=" + GenMd5(openId, isQQ, timestamp.ToString())
                                + "&Timestamp=" + timestamp
                                + "&AccessToken=" + atk
                                + "&Channel=" + CHANNEL;
        LOGHelper.Log("RequestOrder:", REQ_ORDER_URL);
        WWW www = new WWW(url);
        yield return www;

        // mGotOrder stays false here, so a later NeedRequestOrderAgain can retry.
        if(www.error != null)
        {
            LOGHelper.LogError(www.error);
            mGettingOrder = false;
            yield break;
        }

        var serverData = www.text;
        if(serverData.Length < 512)
        {
            LOGHelper.Log("get:", serverData);
        }

        try
        {
            // Strips a callback wrapper: "GlowPackCallback({...})" becomes "{...}". Without both
            // markers in order, the whole text is parsed as is.
            string head = "GlowPackCallback(";
            string tail = ")";
            int start = serverData.IndexOf(head);
            int end = serverData.LastIndexOf(tail);
            if (start != -1 && end != -1 && end > start)
            {
                serverData = serverData.Substring(start + head.Length, end - start - head.Length);
            }
            if(!string.IsNullOrEmpty(serverData))
            {
                OrderInfo info = JsonMapper.ToObject<OrderInfo>(serverData);

                if(info != null)
                {
                    // A nonzero retCode still counts as fetched, but mIsOrdered stays false.
                    if(info.retCode == "0")
                    {
                        // States 3, 4 and 5 count as ordered, so state "4" gives true while "2",
                        // "6" or "7" give false.
                        mIsOrdered = ((info.state.Equals(((int)FREE_ORDER_STATE.OS_ORDERED).ToString())) || (info.state.Equals(((int)FREE_ORDER_STATE.OS_CANCELING).ToString())) || (info.state.Equals(((int)FREE_ORDER_STATE.OS_CANCELED).ToString())));
                        if(mIsOrdered)
                        {
                            LOGHelper.Log("服务已开通");
                        }
                        else
                        {
                            LOGHelper.Log("服务未开通");
                        }

                    }

                }
                // Set only when a non-empty body parsed without throwing; a parse exception leaves
                // it false so a retry can occur.
                mGotOrder = true;
            }
        }
        catch(Exception e)
        {
            LOGHelper.Log(e.Message);
        }
        mGettingOrder = false;
    }

    /// <summary>
    /// Builds the same signed query as RequestOrder, plus WorldId and Platform (1 iPhone, 2
    /// Android, 0 otherwise). Unlike RequestOrder, it has no openId fallback and does not stop for
    /// other auth platforms.
    /// </summary>
    public static void OpenOrder()
    {
        if(LoginDataCache.CheckFlag())
        {
            return;
        }
        if(!JALBEREN.CoreEntry.g_isDebugConfig && !IsCarrierOperator())
        {
            return;
        }

        string openId = JALBEREN.CoreEntry.configMgr.OpenID;
        string atk = JALBEREN.CoreEntry.configMgr.AccessToken;
        string isQQ = "0";
        if(JALBEREN.CoreEntry.configMgr.AuthPlatform == Apollo.ApolloPlatform.QQ)
        {
            isQQ = "2";
        }
        else if(JALBEREN.CoreEntry.configMgr.AuthPlatform == Apollo.ApolloPlatform.Wechat)
        {
            isQQ = "1";
        }
        int timestamp = (int)(DateTime.Now - startTime).TotalSeconds;
        string url = OPEN_ORDER_URL + "?OutUid=" + openId
                                + "&OutUidType=" + isQQ
                                + "&Token=" + GenMd5(openId, isQQ, timestamp.ToString())
                                + "&Timestamp=" + timestamp
                                + "&AccessToken=" + atk
                                + "&Channel=" + CHANNEL;
        url += "&WorldId=" + JALBEREN.CoreEntry.memoryServerMgr.LoginWorldID;
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            url += "&Platform=1";
        }
        else if(Application.platform == RuntimePlatform.Android)
        {
            url += "&Platform=2";
        }
        else
        {
            url += "&Platform=0";
        }

        LOGHelper.Log("OpenOrder:", OPEN_ORDER_URL);
        ApolloMgr.OpenURL(url, true);
    }

    /// <summary>
    /// mForceOpen wins first, then the login flag and the gray version type disable it. After that
    /// it needs a qualifying carrier and reachability over carrier data, and only then reports
    /// mIsOrdered.
    /// </summary>
    public static bool FreeTrafficIsOpen()
    {
        if(mForceOpen)
        {
            return true;
        }
        if (LoginDataCache.CheckFlag())
        {
            return false;
        }
        if(AppMgr.CurrentVersionType == AppMgr.VersionType.TYPE_GRAY)
        {
            return false;
        }
        if(IsCarrierOperator() && Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            if(mIsOrdered)
            {
                LOGHelper.Log("FreeTrafficIsOpen 服务已开通");
            }
            else
            {
                LOGHelper.Log("FreeTrafficIsOpen 服务未开通");
            }
            return mIsOrdered;
        }
        return false;
    }

    /// <summary>
    /// True when the carrier qualifies, the user is not a guest and no order is recorded. It does
    /// not consult LoginDataCache.
    /// </summary>
    public static bool FreeTrafficIsNotice()
    {
        if(mForceOpen)
        {
            return true;
        }
        if(IsCarrierOperator() && JALBEREN.CoreEntry.configMgr.AuthPlatform != Apollo.ApolloPlatform.Guest)
        {
            if(mIsOrdered)
            {
                LOGHelper.Log("FreeTrafficIsNotice 服务已开通");
            }
            else
            {
                LOGHelper.Log("FreeTrafficIsNotice 服务未开通");
            }
            return !mIsOrdered;
        }
        return false;
    }

    /// <summary>
    /// Shows the button for qualifying carriers and non-guest users whatever mIsOrdered holds.
    /// </summary>
    public static bool FreeTrafficBtnIsShow()
    {
        if(mForceOpen)
        {
            return true;
        }
        if (LoginDataCache.CheckFlag())
        {
            return false;
        }
        if(IsCarrierOperator() && JALBEREN.CoreEntry.configMgr.AuthPlatform != Apollo.ApolloPlatform.Guest)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns -1 when no version, platform and device pairing matches; GetFreeUrl then relies on
    /// its built-in hosts.
    /// </summary>
    static int GetFieldId()
    {
        if(AppMgr.CurrentVersionType == AppMgr.VersionType.TYPE_GRAY)
        {
            return 193;
        }
        if(JALBEREN.CoreEntry.configMgr.AuthPlatform == Apollo.ApolloPlatform.QQ)
        {
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return 195;
            }
            else if(Application.platform == RuntimePlatform.Android)
            {
                return 193;
            }
        }
        else if(JALBEREN.CoreEntry.configMgr.AuthPlatform == Apollo.ApolloPlatform.Wechat)
        {
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return 196;
            }
            else if(Application.platform == RuntimePlatform.Android)
            {
                return 194;
            }
        }
        LOGHelper.Log(Application.platform.ToString());
        return -1;
    }

    /// <summary>
    /// Config entry first, then fixed hosts chosen by version type, auth platform and device, then
    /// the debug fallback. Returns empty when none applies, and FetchFreeUrl then keeps the
    /// original address.
    /// </summary>
    public static string GetFreeUrl()
    {
        int id = GetFieldId();
        var info = JALBEREN.CoreEntry.dataMgr.GetGameData<MobaResDBMeta.BaseConfig>(id);
        if(info != null)
        {
            return GameDataMgr.GetDBString(info.szValueStr);
        }
        if(AppMgr.CurrentVersionType == AppMgr.VersionType.TYPE_GRAY)
        {
            return "aqq-freetraffic.mrgame.qq.com";
        }
        if(JALBEREN.CoreEntry.configMgr.AuthPlatform == Apollo.ApolloPlatform.QQ)
        {
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return "iqq-freetraffic.mrgame.qq.com";
            }
            else if(Application.platform == RuntimePlatform.Android)
            {
                return "aqq-freetraffic.mrgame.qq.com";
            }
        }
        else if(JALBEREN.CoreEntry.configMgr.AuthPlatform == Apollo.ApolloPlatform.Wechat)
        {
            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return "iwx-freetraffic.mrgame.qq.com";
            }
            else if(Application.platform == RuntimePlatform.Android)
            {
                return "awx-freetraffic.mrgame.qq.com";
            }
        }
        if(JALBEREN.CoreEntry.g_isDebugConfig && mForceOpen)
        {
            return "aqq-freetraffic.mrgame.qq.com";
        }
        return string.Empty;
    }

    public static string FetchFreeUrl(string url)
    {
        if(FreeTrafficIsOpen())
        {
            string[] tempStr = url.Split(':');
            string freeUrl = GetFreeUrl();
            if(tempStr.Length > 1 && !string.IsNullOrEmpty(freeUrl))
            {
                return freeUrl + ":" + tempStr[1] ;
            }
        }
        return url;
    }
}
