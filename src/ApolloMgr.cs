/*
 * Connects the game to a mobile platform SDK and to GCloud's update and directory services,
 * keeping every handle in static fields so game code can call it without a reference. Start runs
 * on the one scene instance: it stores that instance, sets up Bugly, installs the iMSDK adapter,
 * initializes Apollo, and then looks up each service and subscribes its callbacks. OnDestroy
 * unsubscribes those callbacks and nulls the fields. Wrappers that check their service field do
 * nothing, or return a default, before Start has run. SDK callbacks arrive in private On* methods,
 * which update login, payment and share state and pass results to stored handlers, several of
 * which are cleared after one call. A successful login stores the account, requests the profile
 * and starts a coroutine that queries the server directory, falling back to a saved copy when the
 * query fails.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Meant to sit on a single scene object. Start and OnDestroy manage the shared static services,
/// and Update pumps the version-update manager every frame. With a second active copy, its Start
/// would find the service fields already set and skip them, and its OnDestroy would null the
/// services for both copies.
/// </summary>
public class ApolloMgr : UnityEngine.MonoBehaviour
{
	public const string FIREBASE_CURRENCY_STORE_DIAMONDS = "Currency_store_diamonds";
	public const string FIREBASE_CURRENCY_STORE_GOLD = "Currency_store_gold";
	public const string FIREBASE_CURRENCY_STORE_POINT = "Currency_store_point";
	public const string FIREBASE_HERO_TIMES = "Hero_times";
	public const string FIREBASE_HERO_SKIN_OWN = "Hero_skin_own";
	public const string FIREBASE_FRIENDS_PLAY_NUMBER = "Friends_play_number";
    public const string FIREBASE_TEAM_LEADER = "Team_leader";
	public const int max_buffer_size = 102400;
    public const ulong uin = 0;
    public const string password = "<password>";

    
    // Bugly AppID
    private const string BuglyAppID = "<bugly-app-id>";

    /// <summary>
    /// Android permission names. Callers can pass one of them to RequestPermissions, or pass
    /// several to the array overload, which joins them with '|'.
    /// </summary>
    public const string ANDROID_PERMISSION_READ_CALENDAR = "android.permission.READ_CALENDAR";
    public const string ANDROID_PERMISSION_WRITE_CALENDAR = "android.permission.WRITE_CALENDAR";
    public const string ANDROID_PERMISSION_CAMERA = "android.permission.CAMERA";
    public const string ANDROID_PERMISSION_READ_CONTACTS = "android.permission.READ_CONTACTS";
    public const string ANDROID_PERMISSION_WRITE_CONTACTS = "android.permission.WRITE_CONTACTS";
    public const string ANDROID_PERMISSION_GET_ACCOUNTS = "android.permission.GET_ACCOUNTS";
    public const string ANDROID_PERMISSION_ACCESS_FINE_LOCATION = "android.permission.ACCESS_FINE_LOCATION";
    public const string ANDROID_PERMISSION_ACCESS_COARSE_LOCATION = "android.permission.ACCESS_COARSE_LOCATION";
    public const string ANDROID_PERMISSION_RECORD_AUDIO = "android.permission.RECORD_AUDIO";
    public const string ANDROID_PERMISSION_READ_PHONE_STATE = "android.permission.READ_PHONE_STATE";
    public const string ANDROID_PERMISSION_CALL_PHONE = "android.permission.CALL_PHONE";
    public const string ANDROID_PERMISSION_READ_CALL_LOG = "android.permission.READ_CALL_LOG";
    public const string ANDROID_PERMISSION_WRITE_CALL_LOG = "android.permission.WRITE_CALL_LOG";
    public const string ANDROID_PERMISSION_ADD_VOICEMAIL = "android.permission.ADD_VOICEMAIL";
    public const string ANDROID_PERMISSION_USE_SIP = "android.permission.USE_SIP";
    public const string ANDROID_PERMISSION_PROCESS_OUTGOING_CALLS = "android.permission.PROCESS_OUTGOING_CALLS";
    public const string ANDROID_PERMISSION_BODY_SENSORS = "android.permission.BODY_SENSORS";
    public const string ANDROID_PERMISSION_SEND_SMS = "android.permission.SEND_SMS";
    public const string ANDROID_PERMISSION_RECEIVE_SMS = "android.permission.RECEIVE_SMS";
    public const string ANDROID_PERMISSION_READ_SMS = "android.permission.READ_SMS";
    public const string ANDROID_PERMISSION_RECEIVE_WAP_PUSH = "android.permission.RECEIVE_WAP_PUSH";
    public const string ANDROID_PERMISSION_RECEIVE_MMS = "android.permission.RECEIVE_MMS";
    public const string ANDROID_PERMISSION_READ_EXTERNAL_STORAGE = "android.permission.READ_EXTERNAL_STORAGE";
    public const string ANDROID_PERMISSION_WRITE_EXTERNAL_STORAGE = "android.permission.WRITE_EXTERNAL_STORAGE";
    #region Event

    /// <summary>
    /// Takes no arguments. Listeners read the outcome afterwards through IsLoginSuccess or
    /// GetLoginResult, because OnAccountLogin stores sLoginResult before it raises this event.
    /// </summary>
    public delegate void LoginDelegate();
    /// <summary>
    /// Receives the server directory as Apollo.TdirTreeNode items, either converted from a fresh
    /// GCloud query or loaded back from the saved file when the query fails.
    /// </summary>
    public delegate void DirDelegate(System.Collections.Generic.List<Apollo.TdirTreeNode> list);

    
    /// <summary>
    /// Receives null rather than an empty list when the Ralvilor friend query fails.
    /// </summary>
    public delegate void GetInvitableFriendsDelegate(System.Collections.Generic.List<FriendProfile> friendList);

    /// <summary>
    /// friendIds is null when the result comes through OnSnsInvite, and also when the Ralvilor
    /// invite callback has no result object.
    /// </summary>
    public delegate void InviteFriendsDelegate(Apollo.ApolloResult result, System.Collections.Generic.List<string> friendIds);

    public delegate void SendMessageDelegate(Apollo.ApolloResult result);

    public delegate void ShareDelegate(Apollo.ApolloResult result);

    public delegate void ApolloPayDelegate(Apollo.ApolloResult result, ApolloPayInfo info);

    /// <summary>
    /// code is -1 when the profile request fails. GetUserProfile passes 1 on success.
    /// GetUserProfileAndRelate2ThirdAccount passes the account-link call's code, or 0 when no link
    /// is attempted.
    /// </summary>
    public delegate void UserProfileDelegate(Apollo.ApolloResult result, UserProfile profile, int code);

    /// <summary>
    /// platform is the caller's integer id, handed back unchanged, not the mapped Ralvilor enum
    /// value.
    /// </summary>
    public delegate void Relate2ThirdAccountDelegate(int platform, int code);

    public delegate void GetLocationDelegate(Apollo.ApolloResult result, iMSDKAdapter.IMSDKLocationInfo location);

    public delegate void GetFriendsDelegate(System.Collections.Generic.List<iMSDKAdapter.IMSDKPersonInfo> friendList);

    /// <summary>
    /// Maps each permission name to the integer parsed from the result string in
    /// OnRequestPermissionsResult.
    /// </summary>
    public delegate void RequestPermissionCallback(System.Collections.Generic.Dictionary<string, int> results);

    public delegate void GoogleMapResponseDelegate(GoogleMapResponseParams rspParams);

    /// <summary>
    /// start and stop callback
    /// </summary>
    /// <param name="show">if show serviceHall return TRUE, if hidden, return FALSE.</param>
    /// <param name="result"></param>
    public delegate void RalvilorLiveBroadcastCallback( bool show, string result );
    #endregion

    /// <summary>
    /// Events
    /// </summary>
    public static event LoginDelegate LoginEvent
    {
        // Subscribers are combined into the static sLoginHandler field. OnAccountLogin invokes it
        // after every login attempt, successful or not.
        add
        {
            sLoginHandler += value;
        }
        remove
        {
            sLoginHandler -= value;
        }
    }

    /// <summary>
    /// Handlers run from QueryTDirSync, once for each query that ends with a node list, whether
    /// that list is fresh or comes from the saved file.
    /// </summary>
    public static event DirDelegate DirEvent
    {
        add
        {
            sDirHandler += value;
        }
        remove
        {
            sDirHandler -= value;
        }
    }
      
    /// <summary>
    /// Combined into the field that OnRalvilorGetFriends reads. Nothing in this class clears it, so
    /// subscribers stay until they remove themselves.
    /// </summary>
    public static event GetInvitableFriendsDelegate GetInvitableFriendsEvent
    {
        add
        {
            sGetInvitableFriendsHandler += value;
        }
        remove
        {
            sGetInvitableFriendsHandler -= value;
        }
    }

    /// <summary>
    /// InviteFriend assigns its handler directly to sInviteFriendsHandler, which replaces anything
    /// subscribed here. OnSnsInvite sets the field to null after calling it, so a subscription
    /// lasts at most one invite.
    /// </summary>
    public static event InviteFriendsDelegate InviteFriendsEvent
    {
        add
        {
            sInviteFriendsHandler += value;
        }
        remove
        {
            sInviteFriendsHandler -= value;
        }
    }

    /// <summary>
    /// SendMessage overwrites the backing field with its own handler, and OnSnsSendMessage nulls
    /// the field after one call. A subscription made here therefore lasts only until the next send
    /// or the next completion.
    /// </summary>
    public static event SendMessageDelegate SendMessageEvent
    {
        add
        {
            sSendMessageHandler += value;
        }
        remove
        {
            sSendMessageHandler -= value;
        }
    }

    /// <summary>
    /// Share overwrites sShareHandler with its handler and OnSnsShare clears it after one result.
    /// Subscribers added here are dropped by the next Share call.
    /// </summary>
    public static event ShareDelegate ShareEvent
    {
        add
        {
            sShareHandler += value;
        }
        remove
        {
            sShareHandler -= value;
        }
    }

    /// <summary>
    /// Share assigns sShareSwitchToWechatHandler directly instead of using this accessor.
    /// OnSnsInitialize invokes that field, and OnSnsShare clears it when switching SNS back to
    /// Ralvilor.
    /// </summary>
    private static event ShareDelegate ShareSwitchToWechatInitializeEvent
    {
        add
        {
            sShareSwitchToWechatHandler += value;
        }
        remove
        {
            sShareSwitchToWechatHandler -= value;
        }
    }

    /// <summary>
    /// Multicast. OnPayEvent raises it with the SDK result and a copy of the response fields for
    /// every response that converts to IMSDKPayResponseInfo.
    /// </summary>
    public static event ApolloPayDelegate PayEvent
    {
        add
        {
            sPayHandler += value;
        }
        remove
        {
            sPayHandler -= value;
        }
    }


    public static event ApolloPayDelegate PayMPEvent
    {
        add
        {
            sPayMPHandler += value;
        }
        remove
        {
            sPayMPHandler -= value;
        }
    }

    /// <summary>
    /// Raised by both profile requests. That includes the request that OnAccountLogin starts after
    /// each successful login, so subscribers hear about profiles that game code did not request.
    /// </summary>
    public static event UserProfileDelegate UserProfileEvent
    {
        add
        {
            sUserProfileHandler += value;
        }
        remove
        {
            sUserProfileHandler -= value;
        }
    }

    /// <summary>
    /// Raised from the Relate2ThirdAccount completion with the caller's platform id and the code
    /// returned by the SDK.
    /// </summary>
    public static event Relate2ThirdAccountDelegate Relate2ThirdAccountEvent
    {
        add
        {
            sRelate2ThirdAccountHandler += value;
        }
        remove
        {
            sRelate2ThirdAccountHandler -= value;
        }
    }

    /// <summary>
    /// GetLocation replaces the backing field with its handler, and OnLocation clears it after one
    /// call. Subscribers added here are lost on the next location request.
    /// </summary>
    public static event GetLocationDelegate GetLocationEvent
    {
        add
        {
            sGetLocationHandler += value;
        }
        remove
        {
            sGetLocationHandler -= value;
        }
    }

    /// <summary>
    /// The order matters. s_instance is set before anything can start a coroutine, the adapter is
    /// installed before Apollo is initialized, and Apollo is initialized before any GetService
    /// lookup. The location and feedback services are not started here: callers must run
    /// InitializeLocationService or InitializeFeedbackService before GetLocation or ShowHelpCenter
    /// can return true.
    /// </summary>
    private void Start()
    {
        LOGHelper.Log("Apollo Manager: Start() Begin");

        // IMLog.Level.Off/Error/Warning/Debug
        Tencent.iMSDK.IMLog.setLevel(Tencent.iMSDK.IMLog.Level.Error);
        s_instance = this;

        // Init Bugly
        InitializeBugly();

        iMSDKAdapter.iMSDKAdapter.Instance.Install(iMSDKAdapter.IMSDKType.Ralvilor);

        Apollo.IApollo.Instance.Initialize(new Apollo.ApolloInfo(524288, "iMSDK"));

        // When the LOGHelper level mask has its 4 bit set, both Apollo loggers are raised to info.
        // Otherwise both stay at error level, so SDK info messages are hidden in normal builds.
        if ((LOGHelper.GetLogLevel() & 4) != 0)
        {
            Apollo.IApollo.Instance.SetLogPriority(Apollo.ApolloLogPriority.Info);
            Apollo.ADebug.Level = Apollo.ADebug.LogPriority.Info;
        }
        else
        {
            Apollo.IApollo.Instance.SetLogPriority(Apollo.ApolloLogPriority.Error);
            Apollo.ADebug.Level = Apollo.ADebug.LogPriority.Error;
        }

        // The Ralvilor service comes first because later steps, such as the SNS and share features,
        // rely on it being present.
        InitializeRalvilorService();

        // Account setup calls the service's Initialize at most once per process, guarded by
        // sAccountServiceInitialized.
        InitializeAccountService();
        InitializeSnsService();
        InitializeSystemService();

        InitializeWebviewService();

        InitializeStatisticsService();

        // This only looks up the pay service and subscribes to it. The pay SDK is configured later
        // by InitializePayService or InitializePayServiceAfterLogin, and both of those need
        // account info from a login.
        InitializePayServiceInternal();

        // GCloud is set up last. Its Tdir events are subscribed inside, so the results of a
        // QueryTDir call reach OnDirQueryAllResult and OnDirQueryTreeResult.
        InitializeGCloud();

        LOGHelper.Log("Apollo Manager: Start() End");
    }

    /// <summary>
    /// Each Finalize detaches the handlers that its initializer attached and then nulls the field,
    /// so a later Start can look the service up and subscribe again without doubling the handlers.
    /// s_instance is cleared last. From then on QueryTDir and RequestGoogleMap do nothing.
    /// </summary>
    public void OnDestroy()
    {
        LOGHelper.Log("Apollo Manager: OnDestroy() Begin");
        FinalizeAccountService();
        FinalizeSnsService();
        FinalizeSystemService();
        FinalizeWebviewService();
        FinalizeStatisticsService();
        FinalizeFeedbackService();

        FinalizePayService();

        s_instance = null;
        LOGHelper.Log("Apollo Manager: OnDestroy() End");
    }

    /// <summary>
    /// The game id and key come from configMgr, with fallbacks in the channel constants. Calling
    /// this a second time would subscribe the three Tdir handlers twice, and each result would then
    /// be handled twice.
    /// </summary>
    private static void InitializeGCloud()
    {
        GCloud.IGCloud.Instance.Initialize(new GCloud.InitializeInfo(GCloudGameId, GCloudGameKey));

        GCloud.Tdir.Instance.QueryAllEvent += OnDirQueryAllResult;
        GCloud.Tdir.Instance.QueryTreeEvent += OnDirQueryTreeResult;
        GCloud.Tdir.Instance.QueryLeafEvent += OnDirQueryLeafResult;
    }

    #region Events

    /// <summary>
    /// Backing fields for the events above. Several request methods also assign these fields
    /// directly, which replaces all existing subscribers with one handler.
    /// </summary>
    private static LoginDelegate sLoginHandler;
    private static DirDelegate sDirHandler;


    private static GetInvitableFriendsDelegate sGetInvitableFriendsHandler;
    private static InviteFriendsDelegate sInviteFriendsHandler;
    private static SendMessageDelegate sSendMessageHandler;
    private static ShareDelegate sShareHandler;
    private static ShareDelegate sShareSwitchToWechatHandler;
    private static ApolloPayDelegate sPayHandler;
    private static ApolloPayDelegate sPayMPHandler;
    private static UserProfileDelegate sUserProfileHandler;
    private static Relate2ThirdAccountDelegate sRelate2ThirdAccountHandler;
    private static GetLocationDelegate sGetLocationHandler;

    #region Constants

    /// <summary>
    /// Both pay-initialization methods read PAYMENT_IDC_ANDROID_RELEASE.
    /// </summary>
    public static string PAYMENT_IDC_ANDROID = "local";
    public static string PAYMENT_IDC_IOS = "local";
    public static string PAYMENT_IDC_IOS_RELEASE = "taiwan_ralvilor";
    public static string PAYMENT_IDC_ANDROID_RELEASE = "taiwan_ralvilor";

    public static string PAYMENT_ENVIRONMENT_TEST = "test";
    public static string PAYMENT_ENVIRONMENT_DEV = "dev";
    public static string PAYMENT_ENVIRONMENT_RELEASE = "release";
    /// <summary>
    /// Defaults to the release value. Both pay-initialization methods use
    /// PAYMENT_ENVIRONMENT_RELEASE directly, so changing this field does not change the environment
    /// they send.
    /// </summary>
    public static string PAYMENT_ENVIRONMENT = PAYMENT_ENVIRONMENT_RELEASE;

    #endregion

    /// <summary>
    /// A zero from configMgr falls back to the channel constant. This getter and the ones below
    /// read the config on every access, so a config change takes effect on the next call.
    /// </summary>
    private static int GCloudGameId
    {
        get
        {
            int gCloudGameId = JALBEREN.CoreEntry.configMgr.GCloudGameId;
            return gCloudGameId == 0 ? Moba.GlobalChannelConstant.GCloudGameId : gCloudGameId;
        }
    }

    /// <summary>
    /// A null or empty key from config falls back to the channel constant.
    /// </summary>
    private static string GCloudGameKey
    {
        get
        {
            string gCloudGameKey = JALBEREN.CoreEntry.configMgr.GCloudGameKey;
            return string.IsNullOrEmpty(gCloudGameKey) ? Moba.GlobalChannelConstant.GCloudGameKey : gCloudGameKey;
        }
    }

    /// <summary>
    /// This URL getter and the two below it share one rule: a null or empty config value falls back
    /// to the matching GlobalChannelConstant entry.
    /// </summary>
    private static string GCloud_DownloadUrl
    {
        get
        {
            string gCloud_DownloadUrl = JALBEREN.CoreEntry.configMgr.GCloud_DownloadUrl;
            return string.IsNullOrEmpty(gCloud_DownloadUrl) ? Moba.GlobalChannelConstant.GCloud_DownloadUrl : gCloud_DownloadUrl;
        }
    }

    private static string GCloud_TestDirUrl
    {
        get
        {
            string gCloud_TestDirUrl = JALBEREN.CoreEntry.configMgr.GCloud_TestDirUrl;
            return string.IsNullOrEmpty(gCloud_TestDirUrl) ? Moba.GlobalChannelConstant.GCloud_TestDirUrl : gCloud_TestDirUrl;
        }
    }

    private static string GCloud_DirUrl
    {
        get
        {
            string gCloud_DirUrl = JALBEREN.CoreEntry.configMgr.GCloud_DirUrl;
            return string.IsNullOrEmpty(gCloud_DirUrl) ? Moba.GlobalChannelConstant.GCloud_DirUrl : gCloud_DirUrl;
        }
    }

    /// <summary>
    /// A zero or negative config value falls back to channel 501. A positive value is cast to uint
    /// unchanged, so 37 gives 37u.
    /// </summary>
    private static uint GCloud_Update_Channel
    {
        get
        {
            int gCloud_Update_Channel = JALBEREN.CoreEntry.configMgr.GCloud_Update_Channel;
            return gCloud_Update_Channel <= 0 ? 501 : (uint)gCloud_Update_Channel;
        }
    }

    private static uint GCloud_HD_Update_Channel
    {
        get
        {
            // 501 is master branch, 503 is common resource branch
            int gCloud_HD_Update_Channel = JALBEREN.CoreEntry.configMgr.GCloud_HD_Update_Channel;
            return gCloud_HD_Update_Channel <= 0 ? 503 : (uint)gCloud_HD_Update_Channel;
        }
    }
    #endregion

    #region HotFix
    private static string GetAppVersion()
    {
        string currentVersion = AppMgr.CurrentVerison;
        string[] parts = currentVersion.Split('.');
        if (parts.Length != 4)
        {
            LOGHelper.LogError("Invalid version: " + currentVersion);
            return string.Empty;
        }

        string appVer = string.Empty;
        for (int i = 0; i < parts.Length - 1; ++i)
        {
            appVer += parts[i];
            appVer += ".";
        }
        appVer += "0";
        return appVer;
    }

    /// <summary>
    /// The resource version saved under the "Version" PlayerPrefs key takes priority. On a fresh
    /// install with no saved key, it falls back to the app version with its last part set to 0.
    /// </summary>
    private static string GetResVersion()
    {
        string resVer = UnityEngine.PlayerPrefs.GetString("Version");
        if (string.IsNullOrEmpty(resVer))
        {
            resVer = GetAppVersion();
        }
        return resVer;
    }

    /// <summary>
    /// Uses the same fallback as GetResVersion, but reads the HD version from HDSceneController.
    /// </summary>
    private static string GetHDResVersion()
    {
        string hdResVer = HDSceneController.GetHDVersion();
        if (string.IsNullOrEmpty(hdResVer))
        {
            hdResVer = GetAppVersion();
        }
        return hdResVer;
    }

    /// <summary>
    /// A normal update, with gray release off and an empty user id.
    /// </summary>
    public static void LaunchVersionUpdate(UpdateCallback callback, UPDATE_TYPE type)
    {
        VersionUpdate(callback, type, false, string.Empty);
    }

    /// <summary>
    /// Same as LaunchVersionUpdate, except that grayUpdate is turned on and userId is copied into
    /// the Dolphin init info.
    /// </summary>
    public static void GrayVersoinUpdate(string userId, UpdateCallback callback, UPDATE_TYPE type)
    {
		VersionUpdate(callback, type, true, userId);
    }

    /// <summary>
    /// Only one update manager runs at a time. While s_dolphinMgr is set, every call returns at
    /// once, even for a different type, until StopVersionUpdate clears it. The manager is created,
    /// given its versions, paths and callbacks, and started, and only then stored, so Update begins
    /// driving it on the following frame.
    /// </summary>
    private static void VersionUpdate(UpdateCallback callback2, UPDATE_TYPE type, bool grayUpdate, string userId)
    {
        if (null != s_dolphinMgr)
        {
            return;
        }
    
        GCloud.Dolphin.DolphinFactory factory = new GCloud.Dolphin.DolphinFactory();
        DolphinCallBackImpl dolphinCallBack = new DolphinCallBackImpl();
        // DolphinDateImpl supplies the version strings and download paths that the manager asks
        // for.
        DolphinDateImpl dolphinDate = new DolphinDateImpl();
        
        GCloud.Dolphin.DolphinMgrInterface dolphinMgr = factory.CreateDolphinMgr(dolphinCallBack, dolphinDate);
        
        GCloud.Dolphin.UpdateInitInfo updateInitInfo = new GCloud.Dolphin.UpdateInitInfo();

        string appVer = GetAppVersion();
        string resVer = string.Empty;

        // The type selects program-only or source-only updating and the channel. A type that
        // matches none of these cases keeps the init type's default value and leaves resVer empty.
        switch (type)
        {
            case UPDATE_TYPE.UT_APK:
                updateInitInfo.updateInitType = GCloud.Dolphin.UpdateInitType.UpdateInitType_OnlyProgram;
                updateInitInfo.updateChannelId = GCloud_Update_Channel;
                resVer = GetResVersion();
                break;
            case UPDATE_TYPE.UT_RESOURCE:
                updateInitInfo.updateInitType = GCloud.Dolphin.UpdateInitType.UpdateInitType_OnlySource;
                updateInitInfo.updateChannelId = GCloud_Update_Channel;
                resVer = GetResVersion();
                break;
            
			// HD resources use the source-only path with the HD channel and the HD version, so
			// they are versioned separately from normal resources.
			case UPDATE_TYPE.UT_HD_RESOURCE:
				updateInitInfo.updateInitType = GCloud.Dolphin.UpdateInitType.UpdateInitType_OnlySource;
				updateInitInfo.updateChannelId = GCloud_HD_Update_Channel;
				resVer = GetHDResVersion();
				break;
        }

        // Init Date.
        dolphinDate.SetAppVersion(appVer);
        dolphinDate.SetResVersion(resVer);

        LOGHelper.Log("VersionUpdate, type: ", type, " appVer: ", appVer, " resVer: ", resVer);
        
        updateInitInfo.gameUpdateUrl = GCloud_DownloadUrl;
        updateInitInfo.grayUpdate = grayUpdate;
        updateInitInfo.userId = userId;

        // Set CallBack.
        dolphinCallBack.mgr = dolphinMgr;
        dolphinCallBack.callback = callback2;

        // InitUpdateMgr runs before StartUpdateService, and both run before the manager is
        // published to Update.
        dolphinMgr.InitUpdateMgr(updateInitInfo, false, GCloud.Dolphin.StringInitType.Chinese);
        dolphinMgr.StartUpdateService();
                
        // Stored last. If either call above throws, s_dolphinMgr stays null and a later call can
        // try again.
        s_dolphinMgr = dolphinMgr;
    }

    /// <summary>
    /// Reports VS_Start whenever no update is running, both before the first update and after
    /// StopVersionUpdate.
    /// </summary>
    public static IIPSMobile.IIPSMobileVersionCallBack.VERSIONSTAGE GetVersionStage()
    {
        if (null != s_dolphinMgr)
        {
            return s_dolphinMgr.GetTracingVerionStage();
        }
        return IIPSMobile.IIPSMobileVersionCallBack.VERSIONSTAGE.VS_Start;
    }

    /// <summary>
    /// Stops the service and clears s_dolphinMgr. Clearing the field is what lets VersionUpdate
    /// start a new run.
    /// </summary>
    public static void StopVersionUpdate()
    {
        if (null == s_dolphinMgr)
        {
            return;
        }

        s_dolphinMgr.StopUpdateService();
        s_dolphinMgr = null;
    }

    /// <summary>
    /// Unity calls this once per frame while the component is enabled. Each call pumps the running
    /// update manager through DriveUpdateService.
    /// </summary>
    public void Update()
    {
		if (null != s_dolphinMgr)
        {
            s_dolphinMgr.DriveUpdateService();
        }
    }

    /// <summary>
    /// Calls Continue on the running manager, and does nothing when no update is running.
    /// </summary>
    public static void UpdateContinue()
    {
		if (null != s_dolphinMgr)
        {
            s_dolphinMgr.Continue();
        }
    }

    #endregion  

    /// <summary>
    /// OnPayEvent fills this field by field from the SDK pay response. mpInfo is not set there and
    /// stays null.
    /// </summary>
    public struct ApolloPayInfo
	{
		public string ErrorMsg;	// 购买出错时，错误信息
		public int InnerCode;	// 购买出错时，错误码
		public int RetBillNo;	// 密钥检查结果为 0 时有效，表示当前订单号正确性。
		public int RealSaveNum;	// 应用调整过返回实际的充值金额
		public int PayChannel; // 支付渠道
		public int PayState; // 支付状态
		public int ProvideState; // 发货状态
		public string ExtendInfo; // 透传
		public string ExtendInfo1; // 透传
		public string ExtendInfo2; // 透传
		public string ExtendInfo3; // 透传
		public int NetErrorStep; // 网络错误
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
		public string mpInfo;
	}

    /// <summary>
    /// Built by GetPaymentProductInfos from the channel constant arrays. Only id, count and prize
    /// are filled there, all as strings.
    /// </summary>
    public struct ProductInfo
    {
        public string id;
        public string name;
        public string type;
        public string description;
        public string prize;
        public string count;
        public string extra;
    }

    /// <summary>
    /// Fields start as empty strings. Each profile request builds a new instance from the Ralvilor
    /// profile and caches it in s_localUserProfile, whose UserId GetFacebookID prefers.
    /// </summary>
    public class UserProfile
    {
        public string LoginType = string.Empty;
        public string UserName = string.Empty;
        public string UserId = string.Empty;
        public string Gender = string.Empty;
        public string ImageUrl = string.Empty;
    }

    /// <summary>
    /// Copied field for field to and from IMSDKRalvilorFriendProfile by InviteFriend and
    /// OnRalvilorGetFriends.
    /// </summary>
    public class FriendProfile {
        public string userName;
        public string userId;
        public int height;
        public int width;
        public bool isSilhouette;
        public string imageUrl;

    }

    public class RalvilorInviteExtraJson
    {
        public string inviteKind;
        public string serverCode;
        public List<FriendProfile> friendList;
    }

    /// <summary>
    /// id holds the SharePlatformName value as an int and name holds its enum name, as built by
    /// GetSharePlatformList.
    /// </summary>
    public class SharePlatform
    {
        public int id;
        public string name;
    }

    /// <summary>
    /// Share reads Title, Content, Link, Data (sent as ImagePath) and ThumbImage, maps MessageType,
    /// and writes Platform's enum name into the extra JSON. Share does not read the other fields.
    /// </summary>
    public class ShareContent
    {
        public SharePlatformName Platform;
        public ShareMessageType MessageType;
        public int Scene;
        public string OpenId;
        public string Title;
        public string Content;
        public string Id;
        public string Link;
        public string Data;
        public string ThumbImage;
        public byte[] ImageData;
        public int ImageDataLength;
        public string MediaTagName;
        public string Extra;
        public string Extra2;
    }

    /// <summary>
    /// GetRequestGoogleMapUrl uses address when it differs from string.Empty and the
    /// latitude,longitude pair otherwise. The comparison is with string.Empty, so a null address
    /// takes the address branch.
    /// </summary>
    [System.Serializable]
    public class GoogleMapLocation
    {
        public string address;
        public float latitude;
        public float longitude;
    }

    /// <summary>
    /// Each marker becomes one markers parameter: its size in lowercase, its color by enum name,
    /// its label as given, and then each location after a '|'. locations must not be null, because
    /// the URL builder iterates it without a check.
    /// </summary>
    [System.Serializable]
    public class GoogleMapMarker
    {
        public GoogleMapMarkerSize size;
        public GoogleMapColor color;
        public string label;
        public GoogleMapLocation[] locations;

        public enum GoogleMapMarkerSize
        {
            Tiny = 0,
            Small = 1,
            Mid = 2,
        }
    }

    /// <summary>
    /// weight defaults to 5. fillColor is written into the URL only when fill is true.
    /// </summary>
    [System.Serializable]
    public class GoogleMapPath
    {
        public GoogleMapColor color;
        public bool fill;
        public GoogleMapColor fillColor;
        public GoogleMapLocation[] locations;
        public int weight = 5;
    }

    /// <summary>
    /// With autoLocateCenter true, which is the default, centerLocation and zoom are left out of
    /// the URL. size sets both width and height, so 512 gives size=512x512, and doubleResolution
    /// sets scale=2.
    /// </summary>
    public class GoogleMapRequestParams
    {
        public GoogleMapLocation centerLocation;
        public GoogleMapType mapType;
        public bool doubleResolution;
        public GoogleMapMarker[] markers;
        public GoogleMapPath[] paths;
        public bool autoLocateCenter = true;
        public int zoom = 13;
        public int size = 512;
    }

    /// <summary>
    /// file is the cache path the image was written to, and it is returned even when the write
    /// failed. texture comes from the finished request.
    /// </summary>
    public class GoogleMapResponseParams
    {
        public string file;
        public UnityEngine.Texture texture;
    }

    /// <summary>
    /// Lowercase names, because the URL builder writes colors by their enum names exactly as
    /// declared.
    /// </summary>
    public enum GoogleMapColor
    {
        black = 0,
        brown = 1,
        green = 2,
        purple = 3,
        yellow = 4,
        blue = 5,
        gray = 6,
        orange = 7,
        red = 8,
        white = 9,
    }

    /// <summary>
    /// Written in lowercase into maptype, so Satellite becomes satellite.
    /// </summary>
    public enum GoogleMapType
    {
        RoadMap = 0,
        Satellite = 1,
        Terrain = 2,
        Hybrid = 3,
    }

    /// <summary>
    /// RequestPayment refuses to start unless the state is Idle and moves it to Paying. OnPayEvent,
    /// or a Pay call that returns false, moves it back to Idle.
    /// </summary>
    public enum PaymentState
    {
        Idle = 0,
        Paying = 1,
        GettingMPInfo = 2,
    }

    /// <summary>
    /// Powers of two, so several channels can be combined in one value as flags.
    /// </summary>
    public enum ReportChannel
    {
        MTA = 1,
        Beacon = 2,
        Firebase = 4,
        Bugly = 8,
    }

    /// <summary>
    /// Share maps every value except MUSIC onto the adapter's message type. A MUSIC message keeps
    /// the default type of the new adapter content.
    /// </summary>
    public enum ShareMessageType
    {
        TEXT = 0,
        TEXT_DIALOG = 1,
        LINK = 2,
        LINK_DIALOG = 3,
        IMAGE = 4,
        IMAGE_DIALOG = 5,
        MUSIC = 6,
    }

    /// <summary>
    /// The enum name, not the number, is passed to the Ralvilor support check and written into the
    /// share extra JSON. Renaming a member therefore changes the string the SDK receives.
    /// </summary>
    public enum SharePlatformName
    {
        Facebook = 0,
        Kakao = 1,
        Vk = 2,
        Twitter = 3,
        Google = 4,
        Whatsapp = 5,
        Baha = 6,
        Wechat = 7,
        Skype = 8,
        ICQ = 9,
        Ithome = 10,
        Line = 11,
        QQ = 12,
        Instagram = 13,
    }

    /// <summary>
    /// Powers of two, so several tags fit in one integer and each can be tested with a bitwise and.
    /// </summary>
    public enum TDirTreeNodeTag
    {
        Hot = 1,
        Recommend = 2,
        New = 4,
        Limited = 8,
        Experience = 16,
    }

    /// <summary>
    /// Implemented by game code and passed to LaunchVersionUpdate or GrayVersoinUpdate.
    /// DolphinCallBackImpl forwards the Dolphin callbacks to it.
    /// </summary>
    public interface UpdateCallback
    {
        void OnNoticeNewVersionInfo(GCloud.Dolphin.NewVersionInfo newVersionInfo);
        void OnUpdateMessageBoxInfo(string msg, int type, bool error, uint code);
        void OnNoticeUpdateSuccess();
        void OnNoticeChangeSourceVersion(string newVersion);
        void OnUpdateProgressInfo(string msg, uint nowSize, uint totalSize, bool downloading);
        void OnNoticeInstallApk(string apkPath);
    }

    /// <summary>
    /// Every method forwards to callback when one is set and drops the event otherwise.
    /// VersionUpdate fills both fields before it starts the manager.
    /// </summary>
    public class DolphinCallBackImpl : GCloud.Dolphin.DolphinCallBackInterface
    {
        public GCloud.Dolphin.DolphinMgrInterface mgr;
        public UpdateCallback callback;

        public void OnNoticeNewVersionInfo(GCloud.Dolphin.NewVersionInfo info)
        {
            if (callback != null)
            {
                callback.OnNoticeNewVersionInfo(info);
            }
        }

        public void OnUpdateProgressInfo(string msg, uint nowSize, uint totalSize, bool isDownloading)
        {
            if (callback != null)
            {
                callback.OnUpdateProgressInfo(msg, nowSize, totalSize, isDownloading);
            }
        }

        /// <summary>
        /// Message boxes are logged as errors even when no callback is set. MessageBoxType_Normal
        /// becomes 1 and every other box type becomes 2, so callers receive only these two values.
        /// </summary>
        public void OnUpdateMessageBoxInfo(string msg, GCloud.Dolphin.MessageBoxType msgBoxType, bool isError, uint errorCode)
        {
            LOGHelper.LogError("Apollo Manager: OnUpdateMessageBoxInfo:" + msg);
            if (callback != null)
            {
                int boxType = (msgBoxType == GCloud.Dolphin.MessageBoxType.MessageBoxType_Normal) ? 1 : 2;
                callback.OnUpdateMessageBoxInfo(msg, boxType, isError, errorCode);
            }
        }

        public void OnNoticeInstallApk(string apkPath)
        {
            if (callback != null)
            {
                callback.OnNoticeInstallApk(apkPath);
            }
        }

        public void OnNoticeUpdateSuccess()
        {
            if (callback != null)
            {
                callback.OnNoticeUpdateSuccess();
            }
        }

        public void OnNoticeChangeSourceVersion(string newVersionStr)
        {
            if (callback != null)
            {
                callback.OnNoticeChangeSourceVersion(newVersionStr);
            }
        }

        /// <summary>
        /// First-extract notices are not forwarded to UpdateCallback.
        /// </summary>
        public void OnNoticeFirstExtractSuccess()
        {
        }
    }

    private class DolphinDateImpl : GCloud.Dolphin.DolphinDateInterface
    {
        private string app_version = "1.0.0.0";
        private string res_version = "1.0.0.0";

        public void SetAppVersion(string version)
        {
            app_version = version;
        }

        public void SetResVersion(string version)
        {
            res_version = version;
        }

        public string GetUpdateTempPath()
        {
            return AppMgr.Instance.DownloadPath + "/Temp";
        }

        public string GetUpdateSourceSavePath()
        {
            return AppMgr.Instance.DownloadPath;
        }

        public string GetUpdateApolloPath()
        {
            return AppMgr.Instance.DownloadPath + "/Apollo";
        }

        /// <summary>
        /// No user data is supplied to the update manager.
        /// </summary>
        public string GetUserDateString()
        {
            return string.Empty;
        }

        public string GetCurrentSourceVersion()
        {
            return res_version;
        }

        public string GetCurrentProgramVersion()
        {
            return app_version;
        }
    }

	#region Members

	/// <summary>
	/// Set in Start and cleared in OnDestroy. Calls that start coroutines need it and return
	/// without effect while it is null.
	/// </summary>
	private static ApolloMgr s_instance = null;

	public static bool LoginOutOfApp = false;

    /// <summary>
    /// The query string built by SetPlatformExtras. Both RequestPayment and InitializePayService
    /// send it as Extras when it is set, and log an error but still go ahead when it is empty.
    /// </summary>
    private static string s_platform_extras = null;

    /// <summary>
    /// Starts as "1", so invites, the platform button, feedback and payments send zone 1 until
    /// SetPlatformExtras runs.
    /// </summary>
    private static string s_zoneid = "1";			// 分区id

    private static string s_roleid = string.Empty;			// 角色id

    private static string s_roleName = string.Empty;			// 角色名字

    private static string s_roleLevel = string.Empty;			// 角色等级

    private static string s_zoneName = string.Empty;

    /// <summary>
    /// Cache for GetLoginParameter, keyed by parameter name. It stores an empty string when the
    /// service returned null. OnAccountLogin clears it on each successful login, so values from a
    /// previous account are not reused.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string,string> s_loginParameters = new Dictionary<string,string>();

    /// <summary>
    /// The last successful profile from either profile request. It is replaced on each success, and
    /// neither Logout nor OnAccountLogin clears it.
    /// </summary>
    private static UserProfile s_localUserProfile = null;


	private static bool s_loggedFacebook = false;

    /// <summary>
    /// Both start as Aborted, so IsLoginSuccess and IsLogoutSuccess return false until the SDK
    /// reports. Login and Logout reset them to Aborted before each request.
    /// </summary>
    private static Apollo.ApolloResult sLoginResult = Apollo.ApolloResult.Aborted;
    private static Apollo.ApolloResult sLogoutResult = Apollo.ApolloResult.Aborted;
    /// <summary>
    /// Set when Login is called, before the SDK answers, so it holds the attempted platform even if
    /// the login fails.
    /// </summary>
    private static Apollo.ApolloPlatform sLastLoginType = Apollo.ApolloPlatform.None;

    private static Apollo.IApolloSystemService sSystemService;
    private static Apollo.IApolloAccountService sAccountService;
    /// <summary>
    /// Keeps its value through FinalizeAccountService. A second InitializeAccountService therefore
    /// subscribes the events again but does not call Initialize.
    /// </summary>
    private static bool sAccountServiceInitialized;
    private static bool sRalvilorShareToWechat;
    /// <summary>
    /// OnAccountLogin replaces this on success, and Logout replaces it with a new IMSDKAccountInfo.
    /// The Get* accessors read it and turn null fields into empty strings.
    /// </summary>
    private static iMSDKAdapter.IMSDKAccountInfo sAccountInfo;
    private static iMSDKAdapter.IiMSDKSnsService sSnsService;
    private static iMSDKAdapter.IiMSDKWebviewService sWebviewService;
    private static iMSDKAdapter.IiMSDKLocationService sLocationService;
    private static iMSDKAdapter.IiMSDKStatisticsService sStatisticsService;
    private static iMSDKAdapter.IiMSDKFeedbackService sFeedbackService;
    private static iMSDKAdapter.IiMSDKPayService sPayService;
    private static iMSDKAdapter.IiMSDKRalvilorService sRalvilorService;

    /// <summary>
    /// Prevents RequestPayment from starting a second purchase while one is in progress.
    /// </summary>
    private static PaymentState sPaymentState = PaymentState.Idle;

    /// <summary>
    /// Callers add delegates that are called once. OnSnsGetFriends calls each non-null entry with
    /// the same friend list on success and then empties the list. After a failure the entries stay
    /// and wait for the next successful result.
    /// </summary>
    public static List<GetFriendsDelegate> sListGetFriendsDlg = new List<GetFriendsDelegate>();

    public static readonly string APPSTORE_TW_URL = "https://itunes.apple.com/tw/app/quan-min-chao-shen-tw/id1113962109";
    public static readonly string APPSTORE_HK_URL = "https://itunes.apple.com/hk/app/quan-min-chao-shen-hk/id1113963079";
    public static readonly string GOOGLEPLAY_TW_URL = "https://play.google.com/store/apps/details?id=com.ralvilor.twqmcs";
    public static readonly string GOOGLEPLAY_HK_URL = "https://play.google.com/store/apps/details?id=com.ralvilor.hkqmcs";
    #endregion

    #region GCloud

    private static readonly int GCloudQueryTDirTimeout = 100;

    /// <summary>
    /// Tracks the single directory query. It is UnInit when idle, WaitForQuery and then WaitForRecv
    /// while QueryTDirSync runs, and RecvDone once a GCloud callback has arrived. QueryTDir starts
    /// a new query only from UnInit.
    /// </summary>
    private static GCloud.TdirResult m_GCloudStatus = GCloud.TdirResult.UnInit;
    /// <summary>
    /// Written by the GCloud callbacks and read by QueryTDirSync once it sees RecvDone.
    /// </summary>
    private static GCloud.TdirResult m_GCloudResult;
    /// <summary>
    /// The last directory list given to DirEvent, either converted from GCloud or loaded from the
    /// saved file. It is null when neither source produced a list.
    /// </summary>
    private static List<Apollo.TdirTreeNode> m_TreeNodeList = null;
    /// <summary>
    /// The running update manager, or null when none is running. A non-null value makes
    /// VersionUpdate refuse a second start and makes Update drive the service.
    /// </summary>
    public static GCloud.Dolphin.DolphinMgrInterface s_dolphinMgr = null;

    /// <summary>
    /// Calls made while a query is running are dropped, because the status is no longer UnInit.
    /// QueryTDirSync resets the status when it finishes, so the next call can run.
    /// </summary>
    public static void QueryTDir(string openId)
    {
        if (s_instance != null && m_GCloudStatus == GCloud.TdirResult.UnInit)
        {
            s_instance.StartCoroutine(QueryTDirSync(openId));
        }
    }

    /// <summary>
    /// Copies GCloud nodes field by field into new Apollo nodes, including fresh static and dynamic
    /// info objects. userRoleInfo stays null when the source has none. treeNodeList must not be
    /// null.
    /// </summary>
    private static List<Apollo.TdirTreeNode> ConvertGloudTdirTreeNode(List<GCloud.TdirTreeNode> treeNodeList)
    {
        List<Apollo.TdirTreeNode> apolloNodeList = new List<Apollo.TdirTreeNode>();

        for (int i = 0; i < treeNodeList.Count; ++i)
        {
            GCloud.TdirTreeNode node = treeNodeList[i];
            Apollo.TdirTreeNode apolloNode = new Apollo.TdirTreeNode();
            apolloNode.nodeID = node.nodeID;
            apolloNode.parentID = node.parentID;
            apolloNode.flag = node.flag;
            apolloNode.name = node.name;
            apolloNode.status = node.status;
            apolloNode.nodeType = node.nodeType;
            apolloNode.svrFlag = node.svrFlag;
            apolloNode.staticInfo = new Apollo.TdirStaticInfo();
            apolloNode.staticInfo.cltAttr = node.staticInfo.cltAttr;
            apolloNode.staticInfo.cltAttr1 = node.staticInfo.cltAttr1;
            apolloNode.staticInfo.appAttr = node.staticInfo.appAttr;
            apolloNode.staticInfo.curVersion = node.staticInfo.curVersion;
            apolloNode.staticInfo.windowAttr = node.staticInfo.windowAttr;
            apolloNode.staticInfo.appID = node.staticInfo.appID;
            apolloNode.staticInfo.cltFlag = node.staticInfo.cltFlag;
            apolloNode.staticInfo.bitmapMask = node.staticInfo.bitmapMask;
            apolloNode.staticInfo.virConnUrl = node.staticInfo.virConnUrl;

            apolloNode.dynamicInfo = new Apollo.TdirDynamicInfo();
            apolloNode.dynamicInfo.appAttr = node.dynamicInfo.appAttr;
            apolloNode.dynamicInfo.connectUrl = node.dynamicInfo.connectUrl;
            apolloNode.dynamicInfo.pingUrl = node.dynamicInfo.pingUrl;

            if (node.userRoleInfo != null)
            {
                apolloNode.userRoleInfo = new List<Apollo.TdirUserRoleInfo>();
                for (int j = 0; j < node.userRoleInfo.Count; ++j)
                {
                    GCloud.TdirUserRoleInfo userRole = node.userRoleInfo[j];
                    Apollo.TdirUserRoleInfo apolloRole = new Apollo.TdirUserRoleInfo();
                    apolloRole.zoneID = userRole.zoneID;
                    apolloRole.roleID = userRole.roleID;
                    apolloRole.lastLoginTime = userRole.lastLoginTime;
                    apolloRole.roleName = userRole.roleName;
                    apolloRole.roleLevel = userRole.roleLevel;
                    apolloRole.appLen = userRole.appLen;
                    apolloRole.appBuff = userRole.appBuff;
                    apolloNode.userRoleInfo.Add(apolloRole);
                }
            }

            apolloNodeList.Add(apolloNode);
        }

        return apolloNodeList;
    }

    /// <summary>
    /// A null collection gives null, and null entries are skipped. LeafId becomes zoneID, RoleLevel
    /// is converted to a string, LastLoginTime is cast to uint, and UserData is stored as UTF-8
    /// bytes.
    /// </summary>
    private static List<Apollo.TdirUserRoleInfo> ConvertUserRoleInfo(GCloud.TDirRoleCollection roles)
    {
        if (roles == null)
        {
            return null;
        }
        List<Apollo.TdirUserRoleInfo> userRoleList = new List<Apollo.TdirUserRoleInfo>();

        for (int i = 0; i < roles.RoleInfos.Count; ++i)
        {
            GCloud.TDirRoleInfo info = roles.RoleInfos[i];
            if (info == null)
            {
                continue;
            }
            Apollo.TdirUserRoleInfo userRoleInfo = new Apollo.TdirUserRoleInfo();

            userRoleInfo.zoneID = info.LeafId;
            userRoleInfo.roleID = info.RoleId;
            userRoleInfo.lastLoginTime = (uint)info.LastLoginTime;
            userRoleInfo.roleName = info.RoleName;
            userRoleInfo.roleLevel = info.RoleLevel.ToString();
            userRoleInfo.roleID = info.RoleId;
            if (info.UserData != null)
            {
                userRoleInfo.appLen = (uint)info.UserData.Length;
                userRoleInfo.appBuff = System.Text.Encoding.UTF8.GetBytes(info.UserData);
            }

            userRoleList.Add(userRoleInfo);
        }
        return userRoleList;
    }

    /// <summary>
    /// Flattens every tree in the collection into one list and keeps each node's ParentId, so the
    /// hierarchy can be rebuilt. flag is set to 0 and Tag goes into svrFlag. Only leaf nodes get a
    /// connect URL, a status and role info; other nodes keep the defaults of a new TdirTreeNode.
    /// </summary>
    private static List<Apollo.TdirTreeNode> ConvertTreeList(GCloud.TreeCollection treeList)
    {
        if (treeList == null)
        {
            return null;
        }

        List<Apollo.TdirTreeNode> apolloNodeList = new List<Apollo.TdirTreeNode>();

        // Tree List
        if (treeList != null)
        {
            for (int i = 0; i < treeList.TreeList.Count; ++i)
            {
                GCloud.TreeInfo treeInfo = treeList.TreeList[i];
                for (int j = 0; j < treeInfo.NodeList.Count; ++j)
                {
                    GCloud.NodeWrapper node = treeInfo.NodeList[j];
                    GCloud.TreeNodeBase info = node.GetNode();

                    Apollo.TdirTreeNode apolloNode = new Apollo.TdirTreeNode();
                    apolloNode.nodeID = info.Id;
                    apolloNode.parentID = info.ParentId;
                    apolloNode.flag = 0;
                    apolloNode.name = info.Name;
                    // Any type other than Leaf is mapped to Node.
                    apolloNode.nodeType = info.Type == GCloud.TreeNodeType.Leaf ? (int)Apollo.TdirTreeNodeType.Leaf : (int)Apollo.TdirTreeNodeType.Node;
                    apolloNode.svrFlag = (int)info.Tag;
                    apolloNode.staticInfo = new Apollo.TdirStaticInfo();
                    apolloNode.staticInfo.cltAttr = info.CustomData.Attr1;
                    apolloNode.staticInfo.cltAttr1 = info.CustomData.Attr2;
                    apolloNode.staticInfo.appAttr = info.CustomData.UserData;

                    apolloNode.dynamicInfo = new Apollo.TdirDynamicInfo();
                    if (info.Type == GCloud.TreeNodeType.Leaf)
                    {
                        GCloud.LeafNode leafInfo = (info as GCloud.LeafNode);

                        if (leafInfo != null)
                        {
                            apolloNode.dynamicInfo.connectUrl = leafInfo.Url;

                            // The flags are tested in the order Fine, Heavy, Crown, so a leaf
                            // whose flags include both Heavy and Crown is reported as Heavy. A
                            // leaf with none of the three is Normal.
                            if ((leafInfo.Flag & GCloud.TreeNodeFlag.Fine) != 0)
                            {
                                apolloNode.status = (int)Apollo.TdirTreeNodeStatus.Fine;
                            }
                            else if ((leafInfo.Flag & GCloud.TreeNodeFlag.Heavy) != 0)
                            {
                                apolloNode.status = (int)Apollo.TdirTreeNodeStatus.Heavy;
                            }
                            else if ((leafInfo.Flag & GCloud.TreeNodeFlag.Crown) != 0)
                            {
                                apolloNode.status = (int)Apollo.TdirTreeNodeStatus.Crown;
                            }
                            else
                            {
                                apolloNode.status = (int)Apollo.TdirTreeNodeStatus.Normal;
                            }
                            apolloNode.userRoleInfo = ConvertUserRoleInfo(leafInfo.RoleCollection);
                        }
                    }

                    apolloNodeList.Add(apolloNode);
                }
            }
        }

        return apolloNodeList;
    }

    /// <summary>
    /// Applies the same per-node conversion as ConvertTreeList to a single tree. Results of
    /// QueryTree come through here.
    /// </summary>
    private static List<Apollo.TdirTreeNode> ConvertNodeList(GCloud.TreeInfo treeInfo)
    {
        if (treeInfo == null)
        {
            return null;
        }

        List<Apollo.TdirTreeNode> apolloNodeList = new List<Apollo.TdirTreeNode>();
        for (int j = 0; j < treeInfo.NodeList.Count; ++j)
        {
            GCloud.NodeWrapper node = treeInfo.NodeList[j];
            GCloud.TreeNodeBase info = node.GetNode();

            Apollo.TdirTreeNode apolloNode = new Apollo.TdirTreeNode();
            apolloNode.nodeID = info.Id;
            apolloNode.parentID = info.ParentId;
            apolloNode.flag = 0;
            apolloNode.name = info.Name;
            apolloNode.nodeType = info.Type == GCloud.TreeNodeType.Leaf ? (int)Apollo.TdirTreeNodeType.Leaf : (int)Apollo.TdirTreeNodeType.Node;

            apolloNode.svrFlag = (int)info.Tag;
            apolloNode.staticInfo = new Apollo.TdirStaticInfo();
            apolloNode.staticInfo.cltAttr = info.CustomData.Attr1;
            apolloNode.staticInfo.cltAttr1 = info.CustomData.Attr2;
            apolloNode.staticInfo.appAttr = info.CustomData.UserData;

            apolloNode.dynamicInfo = new Apollo.TdirDynamicInfo();
            if (info.Type == GCloud.TreeNodeType.Leaf)
            {
                GCloud.LeafNode leafInfo = (info as GCloud.LeafNode);

                if (leafInfo != null)
                {
                    apolloNode.dynamicInfo.connectUrl = leafInfo.Url;

                    if ((leafInfo.Flag & GCloud.TreeNodeFlag.Fine) != 0)
                    {
                        apolloNode.status = (int)Apollo.TdirTreeNodeStatus.Fine;
                    }
                    else if ((leafInfo.Flag & GCloud.TreeNodeFlag.Heavy) != 0)
                    {
                        apolloNode.status = (int)Apollo.TdirTreeNodeStatus.Heavy;
                    }
                    else if ((leafInfo.Flag & GCloud.TreeNodeFlag.Crown) != 0)
                    {
                        apolloNode.status = (int)Apollo.TdirTreeNodeStatus.Crown;
                    }
                    else
                    {
                        apolloNode.status = (int)Apollo.TdirTreeNodeStatus.Normal;
                    }
                    apolloNode.userRoleInfo = ConvertUserRoleInfo(leafInfo.RoleCollection);
                }
            }

            apolloNodeList.Add(apolloNode);
        }

        return apolloNodeList;
    }

    /// <summary>
    /// Every error code is reported as AllIpConnectFail, whatever its actual cause. RecvDone is set
    /// after the list is stored, because QueryTDirSync reads m_TreeNodeList as soon as it sees that
    /// status.
    /// </summary>
    private static void OnDirQueryAllResult(GCloud.Result result, GCloud.TreeCollection treeList)
    {
        if (result.ErrorCode == GCloud.ErrorCode.None)
        {
            m_GCloudResult = GCloud.TdirResult.TdirNoError;
            m_TreeNodeList = ConvertTreeList(treeList);
        }
        else
        {
            m_GCloudResult = GCloud.TdirResult.AllIpConnectFail;
        }
        m_GCloudStatus = GCloud.TdirResult.RecvDone;
    }

    /// <summary>
    /// Handles the single-tree query that QueryTDirRequest issues, in the same way as
    /// OnDirQueryAllResult.
    /// </summary>
    private static void OnDirQueryTreeResult(GCloud.Result result, GCloud.TreeInfo tree)
    {
        if (result.ErrorCode == GCloud.ErrorCode.None)
        {
            m_GCloudResult = GCloud.TdirResult.TdirNoError;
            m_TreeNodeList = ConvertNodeList(tree);
        }
        else
        {
            m_GCloudResult = GCloud.TdirResult.AllIpConnectFail;
        }
        m_GCloudStatus = GCloud.TdirResult.RecvDone;
    }

    /// <summary>
    /// Leaf results are ignored and do not set RecvDone, so they cannot end a wait in
    /// QueryTDirSync.
    /// </summary>
    private static void OnDirQueryLeafResult(GCloud.Result result, GCloud.NodeWrapper node)
    {

    }

    /// <summary>
    /// Runs as a coroutine instead of blocking the main thread. It pumps GCloud's Tdir once per
    /// poll until a callback sets RecvDone. When the request is not sent, the wait loop is skipped
    /// and the stored result decides the outcome.
    /// </summary>
    private static System.Collections.IEnumerator QueryTDirSync(string openId)
    {
        m_GCloudStatus = GCloud.TdirResult.WaitForQuery;
        GCloud.TdirResult result = QueryTDirRequest(openId);
        if (result == GCloud.TdirResult.TdirNoError)
        {
            m_GCloudStatus = GCloud.TdirResult.WaitForRecv;
            while (m_GCloudStatus != GCloud.TdirResult.RecvDone)
            {
                UpdateTDirStatus();
                // WaitForSeconds uses scaled game time, so the poll does not advance while
                // Time.timeScale is 0.
                yield return new UnityEngine.WaitForSeconds(0.01f);
            }
        }

        result = m_GCloudResult;
        // The status goes back to UnInit before any handler runs, so a DirEvent handler can call
        // QueryTDir again.
        m_GCloudStatus = GCloud.TdirResult.UnInit;

        if (result == GCloud.TdirResult.TdirNoError)
        {
            LOGHelper.Log("Apollo Manager: QueryTDir Finished. Successful.");

            if (sDirHandler != null && m_TreeNodeList != null)
            {
                sDirHandler(m_TreeNodeList);
            }
            // Only a successful query writes the file, which the failure branch below reads back.
            SaveDirNodeListToFile(m_TreeNodeList);

            LOGHelper.Log("Apollo Manager: QueryTDir Finished. Success");
        }
        else
        {
            LOGHelper.Log("Apollo Manager: QueryTDir Finished. Failed... trying load from file");
            // The saved file from the document path is tried first. When it is absent, the copy
            // bundled in Resources is used.
            m_TreeNodeList = LoadDirNodeListFromFile();
            if (m_TreeNodeList != null)
            {
                if (sDirHandler != null)
                {
                    sDirHandler(m_TreeNodeList);
                }
            }
            else
            {
                LOGHelper.Log("Apollo Manager: QueryTDir Failed.");
                // With neither a fresh list nor a stored one, the player sees a localized message
                // box and DirEvent is not raised.
                MessageBox.ShowSingle(Localization.Get("Text_LoginCtrl_25"), null, true);
            }
        }
    }

    /// <summary>
    /// Returns ParamError when openId is missing and TDIR_ERROR when Tdir fails to initialize; in
    /// both cases no callback will arrive. When AppMgr reports that its stop-update file exists,
    /// the test directory URL is used instead of the normal one.
    /// </summary>
    private static GCloud.TdirResult QueryTDirRequest(string openId)
    {
        LOGHelper.Log("Apollo Manager: QueryTDir Begin");
        if (String.IsNullOrEmpty(openId))
        {
            LOGHelper.Log("Apollo Manager: QueryTDir Error, openID is null or empty");
            return GCloud.TdirResult.ParamError;
        }

        GCloud.TdirInitInfo initInfo = new GCloud.TdirInitInfo();
        initInfo.OpenID = openId;
        // With manual updating enabled, the polling loop's calls to Tdir Update drive the query
        // forward.
        initInfo.EnableManualUpdate = true;
        if (AppMgr.Instance.IsStopUpdateFileExist())
        {
            initInfo.Url = GCloud_TestDirUrl;
        }
        else
            // TDir Url
        {
            initInfo.Url = GCloud_DirUrl;
        }
        if (GCloud.Tdir.Instance.Initialize(initInfo))
        {
            // QueryTree results arrive through OnDirQueryTreeResult, which converts the single
            // tree with ConvertNodeList.
            GCloud.Tdir.Instance.QueryTree(1);
            return GCloud.TdirResult.TdirNoError;
        }

        LOGHelper.Log("Apollo Manager: QueryTDir Error, Initialize error");
        return GCloud.TdirResult.TDIR_ERROR;
    }

    private static void UpdateTDirStatus()
    {
        if (GCloud.Tdir.Instance != null)
        {
            GCloud.Tdir.Instance.Update();
        }
    }

    // 将服务器列表写到文件
    private static void SaveDirNodeListToFile(List<Apollo.TdirTreeNode> nodesList)
    {
        // 文件路径
        string strFileName = "apollo_dir.txt";

        // Serialized with LitJson and written as UTF-8 to apollo_dir.txt in the document path,
        // replacing any earlier file. Only IOException is caught, so any other write failure
        // propagates into QueryTDirSync.
        string strData = LitJson.JsonMapper.ToJson(nodesList);
        string strPath = Moba.UIGlobalMethods.GetDocumentPath();
        string strFullPath = strPath + "/" + strFileName;
        try
        {
            //创建一个StreamWriter的实例
            //这里我们直接在原文件上写入，如果你不想让原来文件存在，可以在创建StreamWriter的时候给文件重新命名即可
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(strFullPath, false, System.Text.Encoding.UTF8))
            {
                //写入想要输入的信息
                sw.Write(strData);
            }
        }
        catch (System.IO.IOException io)
        {
            LOGHelper.LogError("SaveDirNodeListToFile, IOException:" + io.ToString());
        }
    }

    // 从文件读取服务器列表
    private static List<Apollo.TdirTreeNode> LoadDirNodeListFromFile()
    {
        // 读取文件
        string strOriginFileName = "apollo_dir.txt";
        // Reads the saved file from the document path. When it does not exist, the Resources asset
        // with the same base name is loaded instead. A failed read, empty text, or JSON that
        // LitJson cannot parse all give null.
        string strData = string.Empty;
        string strPath = Moba.UIGlobalMethods.GetDocumentPath();
        string strFullpath = strPath + "/" + strOriginFileName;
        if (System.IO.File.Exists(strFullpath))
        {
            try
            {
                //创建一个StreamReader的实例
                using (System.IO.StreamReader sr = new System.IO.StreamReader(strFullpath, System.Text.Encoding.UTF8))
                {
                    strData = sr.ReadToEnd();
                }
            }
            catch (System.IO.IOException io)
            {
                LOGHelper.LogError("LoadDirNodeListFromFile, IOException:" + io.ToString());
            }
        }
        else
        {
            // 从assets/resources目录下读取版本中保存的服务器列表（去掉后缀）
            string resFileName = strOriginFileName.Substring(0, strOriginFileName.Length - 4);

            // Resources.Load takes a path without its extension: "apollo_dir.txt" minus its last
            // four characters is "apollo_dir".
            UnityEngine.TextAsset data = UnityEngine.Resources.Load(resFileName) as UnityEngine.TextAsset;

            if (data != null)
            {
                strData = data.text;
            }
        }

        if (string.IsNullOrEmpty(strData))
        {
            return null;
        }

        try
        {
            List<Apollo.TdirTreeNode> nodes = LitJson.JsonMapper.ToObject<List<Apollo.TdirTreeNode>>(strData);
            return nodes;
        }
        catch (Exception)
        {
            return null;
        }
    }

    #endregion

    #region Method

    /// <summary>
    /// Returns the platform passed to the most recent Login call. GetLoginPlatform instead reads
    /// the platform from the stored account info.
    /// </summary>
    public static Apollo.ApolloPlatform GetLastLoginPlatform()
    {
        return sLastLoginType;
    }

	public static bool IsLoginSuccess()
	{
        LOGHelper.Log("Apollo Manager: Call IsLoginSuccess");
		return (sLoginResult == Apollo.ApolloResult.Success);
	}

	public static bool IsLogoutSuccess()
	{
		LOGHelper.Log("Apollo Manager: Call IsLogoutSuccess");
		return (sLogoutResult == Apollo.ApolloResult.Success);
	}

	public static Apollo.ApolloResult GetLoginResult()
	{
        LOGHelper.Log("Apollo Manager: Call GetLoginResult");
		return sLoginResult;
	}

	public static Apollo.ApolloResult GetLogoutResult()
	{
		LOGHelper.Log("Apollo Manager: Call GetLogoutResult");
		return sLogoutResult;
	}

    /// <summary>
    /// channel and realtime are accepted but not used. Every event goes to the Ralvilor service only,
    /// and is dropped when that service is missing.
    /// </summary>
    public static void ReportEvent(ReportChannel channel, string name, string body, bool realtime = false)
    {
        LOGHelper.Log("Apollo Manager: ReportEvent: name=", name, " body=", body);
        if (sRalvilorService != null)
        {
            sRalvilorService.ReportEvent(name, body);
        }
    }
    public static void ReportEvent(ReportChannel channel, string name, Dictionary<string, string> paramDict, bool realtime = false)
    {
        string body = LitJson.JsonMapper.ToJson(paramDict);
        LOGHelper.Log("Apollo Manager: ReportEvent: name=", name, " body=", body);
        if (sRalvilorService != null)
        {
            sRalvilorService.ReportEvent(name, body);
        }
    }
    
    public static string GetFacebookID()
    {
        string fbID = string.Empty;
        // The profile id from the last successful GetUserProfile takes priority. The Ralvilor service
        // is asked only when no such id exists, and a null answer from it becomes an empty string.
        if (s_localUserProfile != null && !string.IsNullOrEmpty(s_localUserProfile.UserId))
        {
            fbID = s_localUserProfile.UserId;
        }

        if (!string.IsNullOrEmpty(fbID))
        {
            return fbID;
        }

		if (sRalvilorService != null)
		{
			fbID = sRalvilorService.GetFacebookID();
			if (null == fbID)
			{
				fbID = string.Empty;
			}
		}

		return fbID;
	}

    /// <summary>
    /// Does nothing until the account service exists. WeChat and Facebook logins reinitialize the
    /// account service first, Facebook with the public_profile and user_friends permissions; other
    /// platforms keep the current initialization. The result arrives later in OnAccountLogin.
    /// </summary>
    public static void Login(Apollo.ApolloPlatform platform)
    {
        if (sAccountService != null)
        {
            LOGHelper.Log("Apollo Manager: Login");
            sLastLoginType = platform;
            sLoginResult = Apollo.ApolloResult.Aborted;
            if (platform == Apollo.ApolloPlatform.Wechat)
            {
                sAccountService.Initialize(null);
            }
            else if (platform == Apollo.ApolloPlatform.Facebook)
            {
                iMSDKAdapter.IMSDKAccountInitInfo initInfo = new iMSDKAdapter.IMSDKAccountInitInfo();
                initInfo.PermissionList.Add("public_profile");
                initInfo.PermissionList.Add("user_friends");
                sAccountService.Initialize(initInfo);
            }
            sAccountService.Login(platform);
        }
    }

	/// <summary>
	/// The SDK's logout result arrives later in OnAccountLogout. Here sAccountInfo is replaced at
	/// once with a new IMSDKAccountInfo, and that object is passed by reference to GetRecord.
	/// </summary>
	public static void Logout()
	{
		if (sAccountService != null)
		{
            LOGHelper.Log("Apollo Manager: Logout");
			sLogoutResult = Apollo.ApolloResult.Aborted;
			sAccountService.Logout();

            // Clear the current session info
			sAccountInfo = new iMSDKAdapter.IMSDKAccountInfo();
			Apollo.ApolloAccountInfo accountInfo = sAccountInfo;
			Apollo.ApolloResult result = sAccountService.GetRecord(ref accountInfo);
		}
	}

    /// <summary>
    /// Returns the stored reference itself, so callers see later changes to it.
    /// GetApolloCachedLoginRecord instead fills a new object through GetRecord.
    /// </summary>
    public static Apollo.ApolloAccountInfo GetLoginRecord()
    {
        LOGHelper.Log("Apollo Manager: Call GetLoginRecord");
        return sAccountInfo;
    }

	/// <summary>
	/// Returns null without the account service. Otherwise it returns a new IMSDKAccountInfo that
	/// has been passed to GetRecord, whatever result GetRecord reports.
	/// </summary>
	public static Apollo.ApolloAccountInfo GetApolloCachedLoginRecord()
	{
		LOGHelper.Log("Apollo Manager: Call GetLoginRecord");

		if (sAccountService == null)
		{
			return null;
		}

        Apollo.ApolloAccountInfo accountInfo = new iMSDKAdapter.IMSDKAccountInfo();
        sAccountService.GetRecord(ref accountInfo);
		return accountInfo;
	}

    /// <summary>
    /// Returns None before the first successful login. After Logout the stored record is a new
    /// object rather than null, so this returns that object's Platform instead of None.
    /// </summary>
    public static Apollo.ApolloPlatform GetLoginPlatform()
    {
        LOGHelper.Log("Apollo Manager: Call GetLoginPlatform");
        if (sAccountInfo == null)
        {
			LOGHelper.Log("Apollo Manager: Call GetLoginPlatform failed");
			return Apollo.ApolloPlatform.None;
        }
        return sAccountInfo.Platform;
    }

    /// <summary>
    /// This and the string accessors below return an empty string instead of null, whether the
    /// record or the field is missing, so callers need no null checks.
    /// </summary>
    public static string GetUserName()
    {
        LOGHelper.Log("Apollo Manager: Call GetUserName");
        if (sAccountInfo != null)
        {
			if (!string.IsNullOrEmpty(sAccountInfo.UserName))
			{
				return sAccountInfo.UserName;
			}
			else
			{
				return string.Empty;
			}
        }
        LOGHelper.Log("Apollo Manager: Call GetUserName return empty");
        return string.Empty;
    }

	public static string GetUserArea()
	{
		LOGHelper.Log("Apollo Manager: Call GetUserArea");
		LOGHelper.Log("Apollo Manager: Call GetUserBirthday return empty");
		return string.Empty;
	}

	public static string GetUserBirthday()
	{
        LOGHelper.Log("Apollo Manager: Call GetUserBirthday");
        if (sAccountInfo != null)
        {
            if (sAccountInfo.UserBirthday == null)
            {
                return string.Empty;
            }
            return sAccountInfo.UserBirthday;
        }
        LOGHelper.Log("Apollo Manager: Call GetUserBirthday return empty");
        return string.Empty;
    }

    /// <summary>
    /// Returns 0 when no account is stored, which callers cannot tell apart from a stored value of
    /// 0.
    /// </summary>
    public static int GetUserSex()
    {
        LOGHelper.Log("Apollo Manager: Call GetUserSex");
        if (sAccountInfo != null )
        {
            return sAccountInfo.UserSex;
        }
        LOGHelper.Log("Apollo Manager: Call GetUserSex return 0");
        return 0;
    }

    public static string GetUserPortrait()
    {
        LOGHelper.Log("Apollo Manager: Call GetUserPortrait");
        if (sAccountInfo != null)
        {
            if (sAccountInfo.UserPortrait == null)
            {
                return string.Empty;
            }
            return sAccountInfo.UserPortrait;
        }
        LOGHelper.Log("Apollo Manager: Call GetUserPortrait return empty");
        return string.Empty;
    }

    public static string GetOpenID()
    {
        LOGHelper.Log("Apollo Manager: Call GetOpenID");
        if (sAccountInfo != null)
        {
            if (sAccountInfo.OpenId == null)
            {
                return string.Empty;
            }
            return sAccountInfo.OpenId;
        }
        LOGHelper.Log("Apollo Manager: Call GetOpenID return empty");
        return string.Empty;
    }

    public static string GetUserID()
    {
        LOGHelper.Log("Apollo Manager: Call GetUserID");
        if (sAccountInfo != null)
        {
            if (sAccountInfo.UserId == null)
            {
                return string.Empty;
            }
            return sAccountInfo.UserId;
        }
        LOGHelper.Log("Apollo Manager: Call GetUserID return empty");
        return string.Empty;
    }

    /// <summary>
    /// Reads the Access token from the stored record. A missing token, or a token with a null
    /// value, gives an empty string. RequestPayment and InitializePayServiceAfterLogin read the
    /// same token.
    /// </summary>
    public static string GetAccessToken()
    {
        LOGHelper.Log("Apollo Manager: Call GetAccessToken");
        if (sAccountInfo != null)
        {
            Apollo.ApolloToken token = sAccountInfo.GetToken(Apollo.ApolloTokenType.Access);
            if (token == null)
            {
                LOGHelper.Log("Apollo Manager: Call GetAccessToken token == null");
                return string.Empty;
            }
            if (token.Value == null)
            {
                return string.Empty;
            }
            return token.Value;
        }
        LOGHelper.Log("Apollo Manager: Call GetAccessToken return empty");
        return string.Empty;
    }

	/// <summary>
	/// Needs InitializeLocationService, which Start does not call. The handler replaces any earlier
	/// one, and OnLocation calls it once and then clears it, so a second request made before the
	/// first answer drops the first handler.
	/// </summary>
	public static bool GetLocation(GetLocationDelegate handler)
	{
		LOGHelper.Log("Apollo Manager: Call GetLocation");
		if (sLocationService != null)
		{
			sGetLocationHandler = handler;
			sLocationService.GetLocation();
			return true;
		}
		LOGHelper.Log("Apollo Manager: Call GetLocation return false");
		return false;
	}

    // ralvilor fbInvitablefriend
	public static bool GetInvitableFriends(int platformId = 0)
	{
		LOGHelper.Log("Apollo Manager: Call GetInvitableFriends");
		if (sRalvilorService != null)
		{
			// Platform ids 0 to 3 map to Facebook, kakao, VK and Twitter, and any other id falls
			// back to Facebook.
			iMSDKAdapter.IMSDKRalvilorPlatform inviteKind = iMSDKAdapter.IMSDKRalvilorPlatform.Facebook;
			
			if (platformId == 0)
			{
				inviteKind = iMSDKAdapter.IMSDKRalvilorPlatform.Facebook;
			}
			else if (platformId == 1)
			{
				inviteKind = iMSDKAdapter.IMSDKRalvilorPlatform.kakao;
			}
			else if (platformId == 2)
			{
				inviteKind = iMSDKAdapter.IMSDKRalvilorPlatform.VK;
			}
			else if (platformId == 3)
			{
				inviteKind = iMSDKAdapter.IMSDKRalvilorPlatform.Twitter;
			}
			// Friends arrive in OnRalvilorGetFriends, which raises GetInvitableFriendsEvent with
			// the converted list.
			sRalvilorService.GetInvitableFriends(inviteKind, OnRalvilorGetFriends);
		}
		return false;
	}

	/// <summary>
	/// Does nothing before Start or after OnDestroy, because the download runs as a coroutine on
	/// s_instance. In that case the callback is never called.
	/// </summary>
	public static void RequestGoogleMap(GoogleMapRequestParams reqParams, GoogleMapResponseDelegate callback)
	{
		if (s_instance == null)
		{
			return;
		}

		s_instance.StartCoroutine(RequestGoogleMapInternal(reqParams, callback));
	}

	/// <summary>
	/// Appends parameters in a fixed order: center and zoom only when autoLocateCenter is false,
	/// then size, scale, maptype and sensor, then one markers parameter and one path parameter for
	/// each non-null entry. For example, a 256-pixel roadmap at double resolution adds
	/// size=256x256&amp;scale=2&amp;maptype=roadmap&amp;sensor=false after any center part.
	/// </summary>
	public static string GetRequestGoogleMapUrl(GoogleMapRequestParams reqParams)
	{
		string uri = "https://maps.googleapis.com/maps/api/staticmap";
		string body = string.Empty;

		if (!reqParams.autoLocateCenter)
		{
			if (reqParams.centerLocation.address != string.Empty)
			{
				body += "center=" + UnityEngine.WWW.UnEscapeURL(reqParams.centerLocation.address);
			}
			else
			{
				body += "center=" + UnityEngine.WWW.UnEscapeURL(string.Format("{0},{1}", reqParams.centerLocation.latitude, reqParams.centerLocation.longitude));
			}

			body += "&zoom=" + reqParams.zoom.ToString();
		}

		body += "&size=" + UnityEngine.WWW.UnEscapeURL(string.Format("{0}x{0}", reqParams.size));
		body += "&scale=" + (reqParams.doubleResolution ? "2" : "1");
		body += "&maptype=" + reqParams.mapType.ToString().ToLower();
		// The sensor parameter is always false.
		bool hasSensor = false;
		body += "&sensor=" + (hasSensor ? "true" : "false");

		if (reqParams.markers != null && reqParams.markers.Length > 0)
		{
			foreach (var marker in reqParams.markers)
			{
				if (marker == null)
				{
					continue;
				}
				// The marker style comes first, followed by each location. A Mid red marker
				// labelled A gives size:mid|color:red|label:A, followed by |address or |lat,lng
				// for each location.
				body += "&markers=" + string.Format("size:{0}|color:{1}|label:{2}", marker.size.ToString().ToLower(), marker.color, marker.label);
				foreach (var location in marker.locations)
				{
					if (location.address != string.Empty)
					{
						body += "|" + UnityEngine.WWW.UnEscapeURL(location.address);
					}
					else
					{
                        body += "|" + UnityEngine.WWW.UnEscapeURL(string.Format("{0},{1}", location.latitude, location.longitude));
					}
				}
			}
		}

		if (reqParams.paths != null && reqParams.paths.Length > 0)
		{
			foreach (var path in reqParams.paths)
			{
				if (path == null)
				{
					continue;
				}
				// A path lists its weight and color, then an optional fillcolor, then its points
				// in order. The default weight 5 with blue gives weight:5|color:blue.
				body += "&path=" + string.Format("weight:{0}|color:{1}", path.weight, path.color);
				if (path.fill)
				{
					body += "|fillcolor:" + path.fillColor;
				}
				foreach (var location in path.locations)
				{
					if (location.address != string.Empty)
					{
                        body += "|" + UnityEngine.WWW.UnEscapeURL(location.address);
					}
					else
					{
                        body += "|" + UnityEngine.WWW.UnEscapeURL(string.Format("{0},{1}", location.latitude, location.longitude));
					}
				}
			}
		}

		return uri + "?" + body;
	}

	/// <summary>
	/// Waits for the WWW request, writes its bytes to ImageCache/GoogleMap.png under
	/// persistentDataPath, and passes the path and texture to the callback. Every request writes
	/// the same file name, so a later map overwrites an earlier one.
	/// </summary>
	private static System.Collections.IEnumerator RequestGoogleMapInternal(GoogleMapRequestParams reqParams, GoogleMapResponseDelegate callback)
	{
		UnityEngine.WWW req = new UnityEngine.WWW(GetRequestGoogleMapUrl(reqParams));

		yield return req;

		if (req != null)
		{
			// Save image to storage
			string file = UnityEngine.Application.persistentDataPath + "/ImageCache/" + "GoogleMap.png";
			try
			{
				System.IO.File.WriteAllBytes(file, req.bytes);
			}
			catch (System.Exception e)
			{
				// Masking the HRESULT with 0xffff keeps its low 16 bits, so 0x80070070 gives 0x70,
				// which is 112. Other write errors show no message, and the callback still runs
				// with the file path.
				int win32ErrorCode = System.Runtime.InteropServices.Marshal.GetHRForException(e) & 0xffff;

				// 错误码39或112，将该错误当做磁盘空间不够来处理
				if (win32ErrorCode == 39 || win32ErrorCode == 112)
				{
					TipsMgr.ShowSysTips(Localization.Get("磁盘空间不足，请清理空间后重试"), null, string.Empty, 1.5f);
				}
			}
					
			if (callback != null)
			{
		        GoogleMapResponseParams rsp = new GoogleMapResponseParams();
		        rsp.file = file;
		        rsp.texture = req.texture;
		        callback(rsp);
			}
		}
	}
    #endregion

    #region RALVILOR

    /// <summary>
    /// The invite carries the current role id and zone from SetPlatformExtras, plus a copy of each
    /// FriendProfile. A null friends list sends an empty list. Returns true once the request is
    /// handed to the service.
    /// </summary>
    public static bool InviteFriend(iMSDKAdapter.IMSDKSnsContent content, InviteFriendsDelegate handler, List<FriendProfile> friends = null, int platformId = 0)
    {
        LOGHelper.Log("Apollo Manager: Call InviteFriend");
		if (sRalvilorService != null)
		{
			// Only one invite handler is kept. It is invoked by the Ralvilor callback below and also
			// by OnSnsInvite, which then clears it.
			sInviteFriendsHandler = handler;
			iMSDKAdapter.IMSDKRalvilorInviteContent inviteContent = new iMSDKAdapter.IMSDKRalvilorInviteContent();
			// The platform id is cast directly to the Ralvilor enum, unlike the 0 to 3 mapping used
			// elsewhere, so it must match that enum's numbering.
			inviteContent.Kind = (iMSDKAdapter.IMSDKRalvilorPlatform)(platformId);
			inviteContent.RoleId = s_roleid;
			inviteContent.ServerCode = s_zoneid;

			List<iMSDKAdapter.IMSDKRalvilorFriendProfile> list = new List<iMSDKAdapter.IMSDKRalvilorFriendProfile>();
            if (friends != null)
            {
                for( int i=0;i<friends.Count;i++)
                {
					iMSDKAdapter.IMSDKRalvilorFriendProfile profile = new iMSDKAdapter.IMSDKRalvilorFriendProfile();
					FriendProfile newProfile = friends[i];
					profile.UserName = newProfile.userName;
					profile.UserId = newProfile.userId; 
					profile.Height = newProfile.height;
					profile.Width = newProfile.width;
					profile.IsSilhouette = newProfile.isSilhouette;
					profile.ImageUrl = newProfile.imageUrl;
					list.Add(profile);
                }
            }

			// The callback reads sInviteFriendsHandler when it fires, not the handler passed in. A
			// later InviteFriend call, or OnSnsInvite clearing the field, therefore changes who is
			// notified.
			iMSDKAdapter.RalvilorInviteCallback callback = new iMSDKAdapter.RalvilorInviteCallback(
				( result, inviteResult) =>
				{
					if (sInviteFriendsHandler != null)
					{
                        if (inviteResult != null)
                        {
							sInviteFriendsHandler(result, inviteResult.FriendIds);
                        }
                        else
                        {
							sInviteFriendsHandler(result, null);
						}
					}
				}
				);

			sRalvilorService.InviteFriends(inviteContent,list,callback);
			return true;
		}
		return false;
    }


    /// <summary>
    /// The handler replaces any earlier one, and OnSnsSendMessage calls it once and then clears it.
    /// When the SNS service is missing, this returns false and the handler is not stored.
    /// </summary>
    public static bool SendMessage(iMSDKAdapter.IMSDKSnsContent content, SendMessageDelegate handler)
    {
        LOGHelper.Log("Apollo Manager: Call SendMessage");
        if (sSnsService != null)
        {
            sSendMessageHandler = handler;
            sSnsService.SendMessage(content);
            return true;
        }
        return false;
    }

	public static List<SharePlatform> GetSharePlatformList()
	{
		// The candidate order here sets the order shown to the user. Each platform is kept only if
		// the Ralvilor service reports it can share to it; without the service, all seven are listed.
		SharePlatformName[] arrPlatforms = new SharePlatformName[]
		{
			SharePlatformName.Facebook,
			SharePlatformName.Google,
			SharePlatformName.Line,
			SharePlatformName.Twitter,
			SharePlatformName.Whatsapp,
			SharePlatformName.Wechat,
			SharePlatformName.Instagram
		};
		List<SharePlatform> listPlatforms = new List<SharePlatform>(arrPlatforms.Length);
		for (int i = 0; i < arrPlatforms.Length; ++i) {
            if (sRalvilorService != null)
            {
                // The check receives the enum name, for example "Whatsapp".
                if (sRalvilorService.IsSupportShareWithType(arrPlatforms[i].ToString()) == false)
                {
                    continue;
                }
            }
            SharePlatform newSharePlatform = new SharePlatform();
            newSharePlatform.id = (int)(arrPlatforms[i]);
            newSharePlatform.name = arrPlatforms[i].ToString();
            listPlatforms.Add(newSharePlatform);
        }
		return listPlatforms;
	}

	/// <summary>
	/// Sends the role and zone last given to SetPlatformExtras. If that has not run, it sends zone
	/// "1" and empty role fields.
	/// </summary>
	public static void ShowPlatformButton()
	{
		LOGHelper.Log("Apollo Manager: Call ShowPlatformButton");
	    if (sRalvilorService != null)
	    {
	    	iMSDKAdapter.IMSDKRalvilorPlatformEntity platformEntity = new iMSDKAdapter.IMSDKRalvilorPlatformEntity();
			platformEntity.ServerCode = s_zoneid;
			platformEntity.RoleId = s_roleid;
			platformEntity.RoleLevel = s_roleLevel;
			platformEntity.RoleName = s_roleName;

	        sRalvilorService.ShowPlatform(platformEntity);
	    }
	}

    public static void HidePlatformButton()
    {
        LOGHelper.Log("Apollo Manager: Call HidePlatformButton");
        if (sRalvilorService != null)
        {
            sRalvilorService.HiddenPlatform(true);
        }
    }

	/// <summary>
	/// Uses the same 0 to 3 platform mapping, with any other id falling back to Facebook. The
	/// completion passes the original platformId, not the mapped value, to
	/// Relate2ThirdAccountEvent.
	/// </summary>
	public static void Relate2ThirdAccount(int platformId = 0)
	{
		LOGHelper.Log("Apollo Manager: Call Relate2ThirdAccount p=" + platformId);
		if (sRalvilorService == null)
		{
			return;
		}
		iMSDKAdapter.IMSDKRalvilorPlatform platform = iMSDKAdapter.IMSDKRalvilorPlatform.Facebook;
		if (platformId == 0)
		{
			platform = iMSDKAdapter.IMSDKRalvilorPlatform.Facebook;
		}
		else if (platformId == 1)
		{
			platform = iMSDKAdapter.IMSDKRalvilorPlatform.kakao;
		}
		else if (platformId == 2)
		{
			platform = iMSDKAdapter.IMSDKRalvilorPlatform.VK;
		}
		else if (platformId == 3)
		{
			platform = iMSDKAdapter.IMSDKRalvilorPlatform.Twitter;
		}
		sRalvilorService.Relate2ThirdAccount(platform,(code) =>{
			LOGHelper.Log("Apollo Manager: Relate2ThirdAccount finish. code=" + code);
			if (sRelate2ThirdAccountHandler != null)
			{
				sRelate2ThirdAccountHandler(platformId,code);
			}
		});
	}

    /// <summary>
    /// Null until a profile request succeeds.
    /// </summary>
    public static ApolloMgr.UserProfile GetLocalUserProfile()
    {
        return s_localUserProfile;
    }

    /// <summary>
    /// OnAccountLogin calls this after each successful login, with the default 300 by 300 size and
    /// platform 0. On success the profile is cached first, so the GetFacebookID call inside sees
    /// it. The result reaches UserProfileEvent with the link code, with 0 when no link was
    /// attempted, or with a null profile and -1 on failure.
    /// </summary>
    public static void GetUserProfileAndRelate2ThirdAccount(int width = 300, int height = 300,int platformId = 0)
    {
        LOGHelper.Log("Apollo Manager: GetUserProfileAndRelate2ThirdAccount p=" + platformId);
        if (sRalvilorService == null)
        {
            return;
        }
        iMSDKAdapter.IMSDKRalvilorPlatform ralvilorPlatform = iMSDKAdapter.IMSDKRalvilorPlatform.Facebook;
        if (platformId == 0)
        {
            ralvilorPlatform = iMSDKAdapter.IMSDKRalvilorPlatform.Facebook;
        }
        else if (platformId == 1)
        {
            ralvilorPlatform = iMSDKAdapter.IMSDKRalvilorPlatform.kakao;
        }
        else if (platformId == 2)
        {
            ralvilorPlatform = iMSDKAdapter.IMSDKRalvilorPlatform.VK;
        }
        else if (platformId == 3)
        {
            ralvilorPlatform = iMSDKAdapter.IMSDKRalvilorPlatform.Twitter;
        }
        
        sRalvilorService.GetUserProfile(ralvilorPlatform, width, height, (result,userInfo) => {
            if (result == Apollo.ApolloResult.Success)
            {
                UserProfile profile = new UserProfile();
                profile.LoginType = userInfo.LoginType;
                profile.UserName = userInfo.UserName;
                profile.UserId = userInfo.UserId;
                profile.Gender = userInfo.Gender;
                profile.ImageUrl = userInfo.ImageUrl;

                s_localUserProfile = profile;

                string fbID = GetFacebookID();

                LOGHelper.Log("Apollo Manager: profile return platform=" + userInfo.LoginType + ", fbid=" + fbID + ", UserId=" + userInfo.UserId);
                // GetFacebookID returns the UserId just cached when it is not empty, so any
                // profile with an id starts the link. For example, a "kakao" profile with UserId
                // "123" still reaches Relate2ThirdAccount.
                if (userInfo.LoginType == "fb" || fbID != string.Empty)
                {
                    sRalvilorService.Relate2ThirdAccount(ralvilorPlatform,(code) =>{
                        LOGHelper.Log("Apollo Manager: Relate2ThirdAccount callback1 code=" + code);
                        if (sUserProfileHandler != null)
                        {
                            sUserProfileHandler(result,profile,code);
                        }
                    });
                
                } 
                else
                {
                    if (sUserProfileHandler != null)
                    {
                        sUserProfileHandler(result,profile,0);
                    }
                }
            } 
            else 
            {
                LOGHelper.Log("Apollo Manager: GetUserProfileFacebookID failed. " + result);
                if (sUserProfileHandler != null)
                {
                    sUserProfileHandler(result, null, -1);
                }
            }
        });
    }

    /// <summary>
    /// Makes the same request and caches the profile in the same way, but never links an account.
    /// UserProfileEvent gets code 1 on success, and a null profile with -1 on failure.
    /// </summary>
    public static void GetUserProfile(int width = 300, int height = 300, int platformId = 0)
    {
        LOGHelper.Log("Apollo Manager: Call GetUserProfile p=" + platformId);
        if (sRalvilorService == null)
        {
            return;
        }
        iMSDKAdapter.IMSDKRalvilorPlatform ralvilorPlatform = iMSDKAdapter.IMSDKRalvilorPlatform.Facebook;
        if (platformId == 0)
        {
            ralvilorPlatform = iMSDKAdapter.IMSDKRalvilorPlatform.Facebook;
        }
        else if (platformId == 1)
        {
            ralvilorPlatform = iMSDKAdapter.IMSDKRalvilorPlatform.kakao;
        }
        else if (platformId == 2)
        {
            ralvilorPlatform = iMSDKAdapter.IMSDKRalvilorPlatform.VK;
        }
        else if (platformId == 3)
        {
            ralvilorPlatform = iMSDKAdapter.IMSDKRalvilorPlatform.Twitter;
        }

        sRalvilorService.GetUserProfile(ralvilorPlatform, width, height, (result, userInfo) => {
            if (result == Apollo.ApolloResult.Success)
            {
                LOGHelper.Log("Apollo Manager: profile return platform=" + userInfo.LoginType + ", UserId=" + userInfo.UserId);
                UserProfile profile = new UserProfile();
                profile.LoginType = userInfo.LoginType;
                profile.UserName = userInfo.UserName;
                profile.UserId = userInfo.UserId;
                profile.Gender = userInfo.Gender;
                profile.ImageUrl = userInfo.ImageUrl;

                s_localUserProfile = profile;
                if (sUserProfileHandler != null)
                {
                    sUserProfileHandler(result, s_localUserProfile, 1);
                }
            }
            else
            {
                LOGHelper.Log("Apollo Manager: GetUserProfile failed. " + result);
                if (sUserProfileHandler != null)
                {
                    sUserProfileHandler(result, null, -1);
                }
            }
        });
    }


	/// <summary>
	/// Needs InitializeFeedbackService, which Start does not call, so this returns false until a
	/// caller runs it.
	/// </summary>
	public static bool ShowHelpCenter()
	{
		LOGHelper.Log("Apollo Manager: Call ShowHelpCenter");
		if (sFeedbackService != null)
		{
			sFeedbackService.ShowHelpCenter(string.Empty, string.Empty, null);
			return true;
		}
		LOGHelper.Log("Apollo Manager: Call ShowHelpCenter return false");
		return false;
	}

	/// <summary>
	/// This and SetAutoCrashReport return true when the setting reached the statistics service, and
	/// false when the service is missing.
	/// </summary>
	public static bool SetAutoExceptionReport(bool bEnable)
	{
		LOGHelper.Log("Apollo Manager: Call SetAutoExceptionReport:" + bEnable);
		if (sStatisticsService != null)
		{
			sStatisticsService.SetAutoExceptionReport(bEnable);
			return true;
		}
		LOGHelper.Log("Apollo Manager: Call SetAutoExceptionReport return false");
		return false;
	}

	public static bool SetAutoCrashReport(bool bEnable)
	{
		LOGHelper.Log("Apollo Manager: Call SetAutoCrashReport:" + bEnable);
		if (sStatisticsService != null)
		{
			sStatisticsService.SetAutoCrashReport(bEnable);
			return true;
		}
		LOGHelper.Log("Apollo Manager: Call SetAutoCrashReport return false");
		return false;
	}

	/// <summary>
	/// Returns false only when the SNS service is missing. Otherwise the handler replaces any
	/// earlier share handler, and the result arrives in OnSnsShare.
	/// </summary>
	public static bool Share(ShareContent content, ShareDelegate handler)
	{
		LOGHelper.Log("Apollo Manager: Call Share");

		if (sSnsService != null)
		{
			sShareHandler = handler;

			string strShareType = content.Platform.ToString();

			iMSDKAdapter.IMSDKSnsContent tempContent = new iMSDKAdapter.IMSDKSnsContent();

			switch (content.MessageType)
			{
				case ShareMessageType.IMAGE:
					tempContent.MessageType = iMSDKAdapter.ApolloMessageType.IMAGE;
					break;

				case ShareMessageType.IMAGE_DIALOG:
					tempContent.MessageType = iMSDKAdapter.ApolloMessageType.IMAGE_DIALOG;
					break;

				case ShareMessageType.LINK:
					tempContent.MessageType = iMSDKAdapter.ApolloMessageType.LINK;
					break;

				case ShareMessageType.LINK_DIALOG:
					tempContent.MessageType = iMSDKAdapter.ApolloMessageType.LINK_DIALOG;
					break;

				case ShareMessageType.TEXT:
					tempContent.MessageType = iMSDKAdapter.ApolloMessageType.TEXT;
					break;

				case ShareMessageType.TEXT_DIALOG:
					tempContent.MessageType = iMSDKAdapter.ApolloMessageType.TEXT_DIALOG;
					break;
			}

			tempContent.Title = content.Title;
			tempContent.Content = content.Content;
			tempContent.Link = content.Link;
			// Data is sent as the image path. ImageData is not used.
			tempContent.ImagePath = content.Data;
			tempContent.ThumbImage = content.ThumbImage;
			// The extra JSON carries the text as description and the platform's enum name as
			// RalvilorShareType, for example {"description": "Hi","RalvilorShareType":"Line"}.
			tempContent.ExtraJson = "{\"description\": \"" + content.Content + "\",\"RalvilorShareType\":\"" + strShareType + "\"}";

            LOGHelper.Log("Apollo Manager: share: {'type=", content.MessageType, "','title=", tempContent.Title
                                                     , "','Content=", tempContent.Content, "','Link=", tempContent.Link, "','ImagePath=", tempContent.ImagePath, "','ThumbImage=", tempContent.ThumbImage
                                                     , "'}");

            // For WeChat, the SNS plugin is first reinitialized for WeChat, and the actual share
            // happens in OnSnsInitialize through sShareSwitchToWechatHandler. OnSnsShare then
            // switches back to Ralvilor. The tempContent captured by the lambda is the one built here.
            if (content.Platform == SharePlatformName.Wechat)
            {
                sShareSwitchToWechatHandler = delegate (Apollo.ApolloResult result)
                {
                    LOGHelper.Log("Apollo Manager: switch share plugin to wechat result=", result.ToString());
                    if (result == Apollo.ApolloResult.Success)
                    {
                        LOGHelper.Log("Apollo Manager: share to wechat");
                        sSnsService.Share(tempContent);
                    }
                    else
                    {
                        if (sShareHandler != null)
                        {
                            sShareHandler(Apollo.ApolloResult.Failure);
                        }
                    }
                };
                LOGHelper.Log("Apollo Manager: switch share plugin to wechat begin");
                // This flag tells OnSnsShare to restore the Ralvilor plugin after the WeChat share.
                // Non-WeChat shares clear it so that no restore happens.
                sRalvilorShareToWechat = true;
                sSnsService.Initialize(Apollo.ApolloPlatform.Wechat);
                LOGHelper.Log("Apollo Manager: switch share plugin to wechat end");
            }
            else
            {
                sRalvilorShareToWechat = false;
                sSnsService.Share(tempContent);
            }
			return true;
		}
		return false;
	}

    /// <summary>
    /// Returns false without the account service, which callers cannot tell apart from a platform
    /// that is not installed.
    /// </summary>
    public static bool IsPlatformInstalled(Apollo.ApolloPlatform platform)
	{
		LOGHelper.Log("Apollo Manager: Call IsPlatformInstalled p=" + platform.ToString());
		if (sAccountService == null)
		{
			return false;
		}
		return sAccountService.IsPlatformInstalled(platform);
    }

    /// <summary>
    /// These system queries return false, 0 or an empty string when the system service is missing,
    /// the same values a real answer could have.
    /// </summary>
    public static bool IsDeviceRooted()
    {
        LOGHelper.Log("Apollo Manager: Call IsDeviceRooted");
        if (sSystemService == null)
        {
            return false;
        }
        return sSystemService.IsDeviceRooted();
    }

    public static int CheckPermission(Apollo.SystemPermission permission)
    {
        LOGHelper.Log("Apollo Manager: Call CheckPermission p=" + permission.ToString());
        if (sSystemService == null)
        {
            return 0;
        }
        return sSystemService.CheckPermission(permission);
    }

    public static string GetUUID()
    {
        LOGHelper.Log("Apollo Manager: Call GetUUID");
        if (sSystemService == null)
        {
            return string.Empty;
        }
        return sSystemService.GetUUID();
    }

    public static string GetIDFA()
    {
        LOGHelper.Log("Apollo Manager: Call GetIDFA");
        if (sSystemService == null)
        {
            return string.Empty;
        }
        return sSystemService.GetIDFA();
    }

    public static string GetChannelID()
    {
        LOGHelper.Log("Apollo Manager: Call GetChannelID");
        // 渠道号
        return string.Empty;
    }

    /// <summary>
    /// Also passed as the first setting to BuglyAgent.ConfigDefault in InitializeBugly.
    /// </summary>
    public static string GetPackageType()
    {
        return "RALVILOR_Android";
    }

    public static int GetPackageTypeInt()
    {
        return 702;
    }

    /// <summary>
    /// A null from the service becomes an empty string. GetAppID in the payment region returns null
    /// instead, both in that case and when the service is missing.
    /// </summary>
    public static string GetAppid(Apollo.ApolloPlatform platform)
	{
		LOGHelper.Log("Apollo Manager: Call GetAppid:" + platform.ToString());
		string str = string.Empty;
		if (sAccountService != null)
		{
			str = sAccountService.GetAppId(platform);
			if (str == null)
			{
				str = string.Empty;
			}
		}
		return str;
	}

	public static string GetLoginParameter(string key)
	{
		// Cached values are returned without asking the service again until OnAccountLogin clears
		// the cache. A key first read as empty therefore stays empty for the session.
		if (null != s_loginParameters && s_loginParameters.ContainsKey(key))
		{
			return s_loginParameters[key];
		}
		// A null or empty key, or a missing Ralvilor service, returns an empty string without caching.
		// The earlier ContainsKey call would already throw on a null key.
		if (sRalvilorService == null || string.IsNullOrEmpty(key))
		{
			return string.Empty;
		}
		string value = sRalvilorService.GetLoginParameter(key);
		if (value == null)
		{
            value = string.Empty;
		}
		if (null != s_loginParameters)
        {
            s_loginParameters[key] = value;
        }
        return value;
    }

	/// <summary>
	/// Same as WebviewOpen; the URL is passed on unchanged.
	/// </summary>
	public static void OpenURL(string url, bool needCloseButton = true, bool useSystemBrowser = false)
	{
        WebviewOpen(url,needCloseButton,useSystemBrowser);
    }

    /// <summary>
    /// Replaces each character found in URL_EASCAPE_CHARACTERS with its percent code and copies
    /// every other character as it is, so "a b&amp;c" becomes "a%20b%26c". Non-ASCII characters are
    /// copied unencoded. param must not be null.
    /// </summary>
    public static string FormatURLParamWithEscapeCharacters(string param)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < param.Length; ++i)
        {
            char c = param[i];
            if (URL_EASCAPE_CHARACTERS.ContainsKey(c))
            {
                sb.Append(URL_EASCAPE_CHARACTERS[c]);
            }
            else
            {
                sb.Append(c);
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Public and mutable, so adding or removing an entry anywhere changes all later escaping.
    /// Because '%' is a key, input that is already escaped is escaped again: "%20" becomes "%2520".
    /// </summary>
    public static Dictionary<char, string> URL_EASCAPE_CHARACTERS = new Dictionary<char, string>
    {
        { ' ', "%20" },
        { '"', "%22" },
        { '#', "%23" },
        { '%', "%25" },
        { '&', "%26" },
        { '(', "%28" },
        { ')', "%29" },
        { '+', "%2B" },
        { ',', "%2C" },
        { '/', "%2F" },
        { ':', "%3A" },
        { ';', "%3B" },
        { '<', "%3C" },
        { '=', "%3D" },
        { '>', "%3E" },
        { '?', "%3F" },
        { '@', "%40" },
        { '\\', "%5C" },
        { '|', "%7C" },
    };
    /// <summary>
    /// Appends '?' before the first pair and '&amp;' before each later one, escaping both keys and
    /// values. The URL itself is not changed. Pairs follow the dictionary's enumeration order: url
    /// "page" with q = "a b" gives "page?q=a%20b". A null value throws in the escaper.
    /// </summary>
    public static void OpenURLWithParams(string url, Dictionary<string, string> paramPairs, bool needCloseButton = true, bool useSystemBrowser = false)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(url);

        if (paramPairs != null && paramPairs.Count > 0)
        {
            bool isFirst = true;

            foreach (var kv in paramPairs)
            {
                if (isFirst)
                {
                    isFirst = false;
                    sb.Append('?');
                }
                else
                {
                    sb.Append('&');
                }

                string k = FormatURLParamWithEscapeCharacters(kv.Key);
                string v = FormatURLParamWithEscapeCharacters(kv.Value);
                sb.Append(k).Append("=").Append(v);
            }
        }

        WebviewOpen(sb.ToString(), needCloseButton, useSystemBrowser);
    }

    /// <summary>
    /// needCloseButton sets NeedToolbar and useSystemBrowser sets UseBrowser. Without the webview
    /// service, the call is logged and then dropped.
    /// </summary>
    public static void WebviewOpen(string url,bool needCloseButton = true,bool useSystemBrowser = false)
    {
		LOGHelper.Log("Apollo Manager: Call WebviewOpen:"+url);
		if (sWebviewService == null)
		{
			return ;

		}

        iMSDKAdapter.ExtraUrlInfo condition = new iMSDKAdapter.ExtraUrlInfo();
        condition.NeedToolbar = needCloseButton;
        condition.UseBrowser = useSystemBrowser;
        sWebviewService.OpenUrl(url,condition);
    }

    /// <summary>
    /// Close, forward, back and reload each pass through to the webview service and are ignored
    /// when it is missing.
    /// </summary>
    public static void WebviewClose()
    {
		LOGHelper.Log("Apollo Manager: Call WebviewClose");
		if (sWebviewService == null)
		{
			return ;
		}
		sWebviewService.Close();
    }

    public static void WebviewForward()
    {
		LOGHelper.Log("Apollo Manager: Call WebviewForward");
		if (sWebviewService == null)
		{
			return ;
		}
		sWebviewService.Forward();
    }

    public static void WebviewGoBack()
    {
		LOGHelper.Log("Apollo Manager: Call WebviewGoBack");
		if (sWebviewService == null)
		{
			return ;
		}
		sWebviewService.GoBack();
    }

    public static void WebviewReload()
    {
		LOGHelper.Log("Apollo Manager: Call WebviewGoBack");
		if (sWebviewService == null)
		{
			return ;
		}
		sWebviewService.Reload();
    }

   
    #endregion

    #region Payment

    public static string GetAppID(Apollo.ApolloPlatform platform)
    {
        LOGHelper.Log("Apollo Manager: Call GetAppID");
        if (sAccountService == null)
        {
            return null;
        }
        return sAccountService.GetAppId(platform);
    }

    /// <summary>
    /// Requests every id in PAYMENT_PRODUCTS_ID_ANDROID. OnGetProducts only logs the reply, so this
    /// does not change the product data that GetPaymentProductInfos returns.
    /// </summary>
    public static void RequestGetPaymentProducts()
    {
        LOGHelper.Log("Apollo Manager: Call RequestGetPaymentProducts");
        if (sPayService == null)
        {
            return;
        }

        List<string> productsID = new List<string>(Moba.GlobalChannelConstant.PAYMENT_PRODUCTS_ID_ANDROID);

        sPayService.GetProducts(productsID, new iMSDKAdapter.GetProductsCallBack(OnGetProducts));
    }

    public static void RequestMPInfo()
    {
        LOGHelper.Log("Apollo Manager: Call RequestMPInfo");
        
        bool success = false;

        if (!success)
        {
			LOGHelper.LogError("Apollo Manager: do not repeat request pay");
			sPaymentState = ApolloMgr.PaymentState.Idle;
			return;
		}
    }

    /// <summary>
    /// Out-of-range indexes are ignored. The pay item at the same index is used when that array is
    /// long enough, and null otherwise: with four product ids and three pay items, index 3 pays
    /// with a null item.
    /// </summary>
    public static void RequestPayment(int index)
    {
        LOGHelper.Log("Apollo Manager: Call RequestPayment index=", index);

        if (index >= 0 && index < Moba.GlobalChannelConstant.PAYMENT_PRODUCTS_ID_ANDROID.Length)
        {
            string productId = Moba.GlobalChannelConstant.PAYMENT_PRODUCTS_ID_ANDROID[index];
            string payItem = (index >= Moba.GlobalChannelConstant.PAYMENT_PAY_ITEM_ANDROID.Length) ? null : Moba.GlobalChannelConstant.PAYMENT_PAY_ITEM_ANDROID[index];
            RequestPayment(productId, payItem);
        }
    }

    /// <summary>
    /// Checks run in this order: pay service, stored account, access token, Idle state. Each failed
    /// check returns without changing state. The state becomes Paying before Pay is called, so
    /// OnPayEvent later returns it to Idle. When Pay returns false, the state is reset at once.
    /// </summary>
    public static void RequestPayment(string productId, string payItem = "")
    {
        LOGHelper.Log("Apollo Manager: Call RequestPayment");

		bool success = false;
		
		if (sPayService == null)
		{
			LOGHelper.LogError("Apollo Manager: PayService is null");
			return;
		}
		
		if (sAccountInfo == null)
		{
			LOGHelper.LogError("Apollo Manager: AccountInfo is null");
			return;
		}
		
		Apollo.ApolloToken accessToken = sAccountInfo.GetToken(Apollo.ApolloTokenType.Access);
		if (accessToken == null)
		{
			LOGHelper.LogError("Apollo Manager: AccessToken is null");
			return;
		}
		
		if (sPaymentState != PaymentState.Idle)
		{
			LOGHelper.LogError("Apollo Manager: do not repeat request pay");
			return;
		}

		if (string.IsNullOrEmpty(productId))
        {
            // When no products are configured, a hard-coded id is used instead.
            string defaultProductID = (Moba.GlobalChannelConstant.PAYMENT_PRODUCTS_ID_ANDROID.Length > 0) ? Moba.GlobalChannelConstant.PAYMENT_PRODUCTS_ID_ANDROID[0] : "com.tencent.moba.diamond100";
            LOGHelper.LogError("Apollo Manager: productId is null or empty, use ", defaultProductID, " instead");
            productId = defaultProductID; 
        }

		// set state
		sPaymentState = PaymentState.Paying;
		
		// request pay
		iMSDKAdapter.IMSDKPayInfo payInfo = new iMSDKAdapter.IMSDKPayInfo();
		payInfo.OpenId = sAccountInfo.OpenId;
		payInfo.OpenKey = accessToken.Value;
		payInfo.ZoneId = s_zoneid;
        payInfo.PayItem = payItem;
		payInfo.ProductId = productId;
        // The channel, resource id, country and currency are fixed here, so every purchase reports
        // USD and US whatever the player's region.
        payInfo.PayChannel = "os_ralvilor";

        if (!string.IsNullOrEmpty(s_platform_extras))
        {
            payInfo.Extras = s_platform_extras;
        }
        else
        {
            LOGHelper.LogError("Apollo Manager: extra is null or empty");
        }
        // Each purchase is for one unit.
        payInfo.Quantity = 1;
        payInfo.OfferId = Moba.GlobalChannelConstant.OFFER_ID_ANDROID;
        payInfo.ResId = "unipay_abroad_iconzuan";
        payInfo.Country = "US";
        payInfo.CurrencyType = "USD";
        
        LOGHelper.Log("Apollo Manager: RequestPayment: productId=", productId, " payItem=", payItem);

		success = sPayService.Pay(payInfo);
		
		if (!success)
		{
			LOGHelper.LogError("Apollo Manager: do not repeat request pay");
			sPaymentState = PaymentState.Idle;
			return;
		}
    }

    public static void UpdatePaymentProductInfos()
    {

    }

    /// <summary>
    /// Sets the localization currency from GetUserArea first, and GetUserArea returns an empty
    /// string. The products come from the channel constants, not from the store. Missing pay item
    /// or price entries become empty strings: index 5 with four prices gives prize "".
    /// </summary>
    public static System.Collections.Generic.List<ProductInfo> GetPaymentProductInfos()
    {
        // 更新货币类型
        Localization.mCurrency = Localization.GetCurrencyTypeByArea(GetUserArea());

        List<ProductInfo> productInfos = new List<ProductInfo>();

        for (int i = 0; i < Moba.GlobalChannelConstant.PAYMENT_PRODUCTS_ID_ANDROID.Length; ++i)
        {
            ProductInfo info = new ProductInfo();
            info.id = Moba.GlobalChannelConstant.PAYMENT_PRODUCTS_ID_ANDROID[i];
            info.count = i >= Moba.GlobalChannelConstant.PAYMENT_PAY_ITEM_ANDROID.Length ? string.Empty : Moba.GlobalChannelConstant.PAYMENT_PAY_ITEM_ANDROID[i];
            info.prize = i >= Moba.GlobalChannelConstant.PAYMENT_PAY_PRIZE_ANDROID.Length ? string.Empty : Moba.GlobalChannelConstant.PAYMENT_PAY_PRIZE_ANDROID[i];
            productInfos.Add(info);
        }

        return productInfos;
    }
    #endregion

    #region Bugly

    /// <summary>
    /// OnAccountLogin calls this with the open id, replacing the "not_logged_in" user that
    /// InitializeBugly configures.
    /// </summary>
    public static void SetBuglyUserId(string userId)
    {
        LOGHelper.Log("Apollo Manager: SetBuglyUserId: ", userId);
        BuglyAgent.SetUserId(userId);
    }

    /// <summary>
    /// Throws a NullReferenceException by reading transform from a null GameObject, which gives
    /// Bugly a managed exception to capture.
    /// </summary>
    public static void TestCrash()
    {
        UnityEngine.GameObject go = null;
        LOGHelper.Log(go.transform.parent);
    }

    /// <summary>
    /// This and the next two methods ask the Android CrashReport class for a test crash of the
    /// named kind. They need an Android player in which that class is present.
    /// </summary>
    public static void TestJavaCrash()
    {
        using (UnityEngine.AndroidJavaClass cls_CrashReport = new UnityEngine.AndroidJavaClass("com.tencent.bugly.crashreport.CrashReport"))
        {
            cls_CrashReport.CallStatic("testJavaCrash");
        }
    }

    public static void TestNativeCrash()
    {
        using (UnityEngine.AndroidJavaClass cls_CrashReport = new UnityEngine.AndroidJavaClass("com.tencent.bugly.crashreport.CrashReport"))
        {
            cls_CrashReport.CallStatic("testNativeCrash");
        }
    }

    public static void TestANRCrash()
    {
        using (UnityEngine.AndroidJavaClass cls_CrashReport = new UnityEngine.AndroidJavaClass("com.tencent.bugly.crashreport.CrashReport"))
        {
            cls_CrashReport.CallStatic("testANRCrash");
        }
    }
    #endregion

    #region MultiWindows

    /// <summary>
    /// Passes the permission string to the static RequestPermissions method of the Android main
    /// activity class, so this works only on Android.
    /// </summary>
    public static void RequestPermissions(string permissions)
    {
        LOGHelper.Log("Apollo Manager: RequestPermissions: ", permissions);
        using (UnityEngine.AndroidJavaClass cls_UnityPlayer = new UnityEngine.AndroidJavaClass("com.tencent.moba.MainActivity"))
        {
            cls_UnityPlayer.CallStatic("RequestPermissions", permissions);
        }
    }

    /// <summary>
    /// Joins the names with '|', so READ_CONTACTS and CAMERA give
    /// "android.permission.READ_CONTACTS|android.permission.CAMERA".
    /// </summary>
    public static void RequestPermissions(string[] permissions)
    {
        RequestPermissions(string.Join("|", permissions));
    }

    /// <summary>
    /// A plain public field, so assigning it replaces every listener. It is not cleared after a
    /// result.
    /// </summary>
    public static RequestPermissionCallback RequestPermissionEvent = null;
    /// <summary>
    /// Splits on both '=' and '|' and reads the tokens two at a time, so "a=0|b=-1" gives a=0 and
    /// b=-1. A trailing token without a value is ignored. A repeated name makes Add throw and a
    /// non-integer value makes int.Parse throw, and either one stops the event from being raised.
    /// </summary>
    public void OnRequestPermissionsResult(string result)
    {
        LOGHelper.Log("Apollo Manager: OnRequestPermissionsResult: ", result);
        if (!string.IsNullOrEmpty(result))
        {
            var strs = result.Split(new char[] { '=', '|' });
            Dictionary<string, int> results = new Dictionary<string, int>();
            for (int i = 0; i + 1 < strs.Length; i += 2)
            {
                results.Add(strs[i], int.Parse(strs[i + 1]));
            }

            if (RequestPermissionEvent != null)
            {
                RequestPermissionEvent(results);
            }
        }
    }

    /// <summary>
    /// Asks the Android main activity class directly, not the location service, so it works without
    /// InitializeLocationService.
    /// </summary>
    public static bool IsLocationEnabled()
    {
        bool isLocationEnabled = false;
        using (UnityEngine.AndroidJavaClass cls_UnityPlayer = new UnityEngine.AndroidJavaClass("com.tencent.moba.MainActivity"))
        {
            isLocationEnabled = cls_UnityPlayer.CallStatic<bool>("IsLocationEnabled");
        }

        return isLocationEnabled;
    }
    #endregion

    #region BuglyLog

    /// <summary>
    /// Hands the handler straight to BuglyAgent; this class keeps no reference to it.
    /// </summary>
    public static void RegisterBuglyLogCallback(BuglyAgent.LogCallbackDelegate handler)
    {
        BuglyAgent.RegisterLogCallback(handler);
    }

    /// <summary>
    /// Initialize Bugly
    /// </summary>
    private void InitializeBugly()
    {
        LOGHelper.Log("Apollo Manager: InitializeBugly() Begin");

        // Configuration is applied before InitWithAppId. Debug mode is off, the user starts as
        // "not_logged_in" until SetBuglyUserId, errors are reported automatically, and a crash
        // does not quit the app.
        BuglyAgent.ConfigDebugMode(false);
        BuglyAgent.ConfigDefault(GetPackageType(), AppMgr.CurrentVerison, "not_logged_in", 0);
        BuglyAgent.ConfigAutoReportLogLevel(LogSeverity.LogError);
        BuglyAgent.ConfigAutoQuitApplication(false);

        BuglyAgent.InitWithAppId(ApolloMgr.BuglyAppID);

        LOGHelper.Log("Apollo Manager: InitializeBugly() End");
    }

    #endregion

    #region RALVILOR

    /// <summary>
    /// Stores the role and server fields that invites, the platform button, feedback and payment
    /// read, and builds the extras string without escaping. roleId 7, roleName Hero, level 30 and
    /// server 2 give roleId=7&amp;roleName=Hero&amp;roleLevel=30&amp;serverId=2. serverName is
    /// stored but not included. Call this before InitializePayService or InitializeFeedbackService,
    /// which copy these values when they run.
    /// </summary>
    public static void SetPlatformExtras(string roleId, string roleName, string roleLevel, string serverId, string serverName = "")
    {
        s_zoneid = serverId;
        s_roleid = roleId;
        s_roleName = roleName;
        s_roleLevel = roleLevel;
        s_zoneName = serverName;
        s_platform_extras = "roleId=" + roleId + "&roleName=" + roleName + "&roleLevel=" + roleLevel + "&serverId=" + serverId;
    }

    /// <summary>
    /// These getters turn a null field, as left by passing null to SetPlatformExtras, into an empty
    /// string.
    /// </summary>
    public static string GetServerId()
    {
        return s_zoneid != null ? s_zoneid : string.Empty;
    }

    public static string GetRoleId()
    {
        return s_roleid != null ? s_roleid : string.Empty;
    }

    public static string GetRoleName()
    {
        return s_roleName != null ? s_roleName : string.Empty;
    }

    public static string GetRoleLevel()
    {
        return s_roleLevel != null ? s_roleLevel : string.Empty;
    }

    public static string GetServerName()
    {
        return s_zoneName != null ? s_zoneName : string.Empty;
    }
    #endregion

    #region Services

	/// <summary>
	/// Needs a stored account, so it works only after a successful login. The open key is the
	/// literal "openkey" and the session type is "st_dummy". InitializePayServiceAfterLogin instead
	/// sends the access token and the channel's public key.
	/// </summary>
	public static void InitializePayService()
	{
		LOGHelper.Log("Apollo Manager: InitializePayService, Envir:", Moba.GlobalChannelConstant.PAYMENT_TAG);
		
		if (null == sAccountInfo)
		{
			LOGHelper.LogError("Apollo Manager: account info == null");
			return;
		}
		if (sPayService != null)
		{
			iMSDKAdapter.IMSDKPayInitInfo initInfo = new iMSDKAdapter.IMSDKPayInitInfo();
			initInfo.EnableDebugLog = true;
			initInfo.OpenKey = "openkey";
			initInfo.Environment = PAYMENT_ENVIRONMENT_RELEASE;
			initInfo.OpenId = sAccountInfo.OpenId;
			initInfo.ZoneId = s_zoneid;
			initInfo.SessionType = "st_dummy";
            if (!string.IsNullOrEmpty(s_platform_extras))
            {
                initInfo.Extras = s_platform_extras;
            }
            else
            {
                LOGHelper.LogError("Apollo Manager: extra is null or empty");
            }
            initInfo.IDC = PAYMENT_IDC_ANDROID_RELEASE;
            initInfo.OfferId = Moba.GlobalChannelConstant.OFFER_ID_ANDROID;
			sPayService.Initialize(initInfo);
		}
	}

    /// <summary>
    /// Must run after a login that stored account info; otherwise reading the token throws. It
    /// initializes pay with the access token as open key, zone "1" rather than s_zoneid, and the
    /// channel's public key. A missing token or pay service skips initialization without a log
    /// entry.
    /// </summary>
    public static void InitializePayServiceAfterLogin()
    {
        LOGHelper.Log("Apollo Manager: InitializePayService, Envir:", Moba.GlobalChannelConstant.PAYMENT_TAG);

        Apollo.ApolloToken accessToken = sAccountInfo.GetToken(Apollo.ApolloTokenType.Access);
        if (sPayService != null && accessToken != null )
        {
            iMSDKAdapter.IMSDKPayInitInfo initInfo = new iMSDKAdapter.IMSDKPayInitInfo();
            initInfo.EnableDebugLog = true;
            initInfo.Environment = PAYMENT_ENVIRONMENT_RELEASE;
            initInfo.OpenId = sAccountInfo.OpenId;
            initInfo.OpenKey = accessToken.Value;
			initInfo.ZoneId = "1";
            initInfo.OfferId = Moba.GlobalChannelConstant.OFFER_ID_ANDROID;
            initInfo.IDC = PAYMENT_IDC_ANDROID_RELEASE;
            initInfo.GooglePublicKey = Moba.GlobalChannelConstant.GOOGLE_WALLET_PUBLIC_KEY;
            sPayService.Initialize(initInfo);
        }
    }

    /// <summary>
    /// Returns early while the field is set, so repeated calls add no duplicate handlers.
    /// </summary>
    public static void InitializeAccountService()
	{
        LOGHelper.Log("Apollo Manager: Initialize Account Service");
        
		if (sAccountService != null)
		{
			return;
		}
        sAccountService = Apollo.IApollo.Instance.GetService(Apollo.ApolloServiceType.Account) as Apollo.IApolloAccountService;
		if (sAccountService != null)
		{
			sAccountService.InitializeEvent += OnAccountInitialize;
			sAccountService.LoginEvent += OnAccountLogin;
			sAccountService.LogoutEvent += OnAccountLogout;
			sAccountService.ResetEvent += OnAccountReset;
			sAccountService.RefreshAtkEvent += OnAccessRefreshToken;
			if (!sAccountServiceInitialized)
			{
				sAccountServiceInitialized = true;
				sAccountService.Initialize(new iMSDKAdapter.IMSDKAccountInitInfo());
			}
		}
	}

    /// <summary>
    /// The five callbacks are subscribed before Initialize is called, so the first OnSnsInitialize
    /// reaches this class.
    /// </summary>
    public static void InitializeSnsService()
    {
        LOGHelper.Log("Apollo Manager: Initialize Sns Service");
        if (sSnsService != null)
        {
            return;
        }
        sSnsService = Apollo.IApollo.Instance.GetService(Apollo.ApolloServiceType.Sns) as iMSDKAdapter.IiMSDKSnsService;
        if (sSnsService != null)
        {
            sSnsService.InitializeEvent += OnSnsInitialize;
            sSnsService.GetFriendsEvent += OnSnsGetFriends;
            sSnsService.InviteEvent += OnSnsInvite;
            sSnsService.SendMessageEvent += OnSnsSendMessage;
            sSnsService.ShareEvent += OnSnsShare;
            // SNS starts on the Ralvilor plugin, which is the state that OnSnsShare restores after a
            // WeChat share.
            sSnsService.Initialize(Apollo.ApolloPlatform.Ralvilor);
        }
    }

    /// <summary>
    /// Sizes the webview as full-screen landscape by putting the larger screen dimension in Width.
    /// A 1080 by 1920 portrait screen gives a width of 1920 and a height of 1080.
    /// </summary>
    public static void InitializeWebviewService()
    {
        LOGHelper.Log("Apollo Manager: Initialize Webview Service");
        if (sWebviewService != null)
        {
            return;
        }
        sWebviewService = Apollo.IApollo.Instance.GetService(Apollo.ApolloServiceType.Web) as iMSDKAdapter.IiMSDKWebviewService;
        if (sWebviewService != null)
        {
            sWebviewService.OpenUrlEvent += OnWebviewOpenUrl;

            // full screen
            iMSDKAdapter.WebviewPosition wbPosition = new iMSDKAdapter.WebviewPosition();
            wbPosition.FullScreen = true;
            wbPosition.Landscape = true;
            wbPosition.X = 0;
            wbPosition.Y = 0;

            int width  = UnityEngine.Screen.width;
            int height = UnityEngine.Screen.height;

            if (width < height)
            {
                wbPosition.Width  = height;
                wbPosition.Height = width;
            }
            else
            {
                wbPosition.Width  = width;
                wbPosition.Height = height;
            }
            sWebviewService.Initialize(wbPosition);
        }
    }

    public static void InitializeSystemService()
    {
        LOGHelper.Log("Apollo Manager: Initialize System Service");
        if (sSystemService != null)
        {
            return;
        }
        sSystemService = Apollo.IApollo.Instance.GetService(Apollo.ApolloServiceType.System) as Apollo.IApolloSystemService;
    }

    /// <summary>
    /// Not called from Start, so GetLocation returns false until a caller runs this. The init info
    /// sets the language to Chinese.
    /// </summary>
    public static void InitializeLocationService()
    {
        LOGHelper.Log("Apollo Manager: Initialize System Service");
        if (sLocationService != null)
        {
            return;
        }
        sLocationService = Apollo.IApollo.Instance.GetService(Apollo.ApolloServiceType.Location) as iMSDKAdapter.IiMSDKLocationService;
        if (sLocationService != null)
        {
            sLocationService.GetLocationEvent += OnLocation;
            iMSDKAdapter.IMSDKLocationInitInfo initInfo = new iMSDKAdapter.IMSDKLocationInitInfo();
            initInfo.Language = Apollo.ApolloLanguage.Chinese;
            sLocationService.Initialize(initInfo);
        }
    }

    public static void InitializeStatisticsService()
    {
        LOGHelper.Log("Apollo Manager: Initialize Statistics Service");
        if (sStatisticsService != null)
        {
            return;
        }
        sStatisticsService = Apollo.IApollo.Instance.GetService(Apollo.ApolloServiceType.Statistics) as iMSDKAdapter.IiMSDKStatisticsService;
        if (sStatisticsService != null)
        {
            sStatisticsService.initialize(null, false);
        }
    }

    /// <summary>
    /// Copies the role and server fields when it runs, so SetPlatformExtras should be called first.
    /// This class does not pass later changes to those fields on to the feedback service.
    /// </summary>
    public static void InitializeFeedbackService()
    {
        LOGHelper.Log("Apollo Manager: Initialize Feedback Service");
        if (sFeedbackService != null)
        {
            return;
        }
        sFeedbackService = Apollo.IApollo.Instance.GetService(Apollo.ApolloServiceType.Feedback) as iMSDKAdapter.IiMSDKFeedbackService;
        if (sFeedbackService != null)
        {
            iMSDKAdapter.IMSDKFeedbackInitInfo feedbackInit = new iMSDKAdapter.IMSDKFeedbackInitInfo();
            feedbackInit.Language = "English";
            feedbackInit.Channel = "Ralvilor";
            feedbackInit.Zone = s_zoneid;
            feedbackInit.Level = s_roleLevel;
            feedbackInit.RoleId = s_roleid;
            feedbackInit.RoleName = s_roleName;
            feedbackInit.ServerId = s_zoneid;
            feedbackInit.ServerName = s_zoneName;
            sFeedbackService.Initialize(feedbackInit);
        }
    }

    /// <summary>
    /// This and FinalizeStatisticsService only drop the reference, because no handlers were
    /// attached to those services.
    /// </summary>
    public static void FinalizeFeedbackService()
    {
        LOGHelper.Log("Apollo Manager: Finalize Feedback Service");
        if (sFeedbackService != null)
        {
            sFeedbackService = null;
        }
    }

    public static void FinalizeStatisticsService()
    {
        LOGHelper.Log("Apollo Manager: Finalize Statistics Service");
        if (sStatisticsService != null)
        {
            sStatisticsService = null;
        }
    }

    public static void InitializePayServiceInternal()
    {
        LOGHelper.Log("Apollo Manager: Initialize Pay Service");
        if (sPayService != null)
        {
            return;
        }
        sPayService = Apollo.IApollo.Instance.GetService(Apollo.ApolloServiceType.Pay) as iMSDKAdapter.IiMSDKPayService;
        if (sPayService != null)
        {
            sPayService.InitializeEvent += OnPayInitialize;
            sPayService.PayEvent += OnPayEvent;
        }
    }

    /// <summary>
    /// Initializes the service and selects the Google channel right after the lookup. Every method
    /// that checks sRalvilorService relies on Start having run this.
    /// </summary>
    public static void InitializeRalvilorService()
    {
		LOGHelper.Log("Apollo Manager: Initialize Ralvilor Service");
        if (sRalvilorService != null)
        {
            return;
        }
        sRalvilorService = Apollo.IApollo.Instance.GetService(Apollo.ApolloServiceType.Ralvilor) as iMSDKAdapter.IiMSDKRalvilorService;
		if (sRalvilorService != null)
		{
			sRalvilorService.Initialize();
			sRalvilorService.SetRalvilorChannel(iMSDKAdapter.IMSDKRalvilorChannel.Google);
		}
	}

    public static void InitializeMtoService()
    {

    }

    public static void FinalizeAccountService()
    {
        LOGHelper.Log("Apollo Manager: Finalize Account Service");
        if (sAccountService != null)
        {
            // Handlers are detached and sAccountService is cleared, so a later
            // InitializeAccountService looks the service up again and reattaches them.
            sAccountService.InitializeEvent -= OnAccountInitialize;
            sAccountService.LoginEvent -= OnAccountLogin;
            sAccountService.LogoutEvent -= OnAccountLogout;
            sAccountService.ResetEvent -= OnAccountReset;
            sAccountService.RefreshAtkEvent -= OnAccessRefreshToken;
            sAccountService = null;
        }
    }

    public static void FinalizeSnsService()
    {
        LOGHelper.Log("Apollo Manager: Finalize SNS Service");
        if (sSnsService != null)
        {
            sSnsService.InitializeEvent -= OnSnsInitialize;
            sSnsService.GetFriendsEvent -= OnSnsGetFriends;
            sSnsService.InviteEvent -= OnSnsInvite;
            sSnsService.SendMessageEvent -= OnSnsSendMessage;
            sSnsService.ShareEvent -= OnSnsShare;
            sSnsService = null;
        }
	}

	public static void FinalizeSystemService()
    {
        LOGHelper.Log("Apollo Manager: Finalize System Service");
        if (sSystemService != null)
        {
            sSystemService = null;
        }
    }

    public static void FinalizeWebviewService()
    {
        LOGHelper.Log("Apollo Manager: Finalize Webview Service");
        if (sWebviewService != null)
        {
            sWebviewService.OpenUrlEvent -= OnWebviewOpenUrl;
            sWebviewService = null;
        }
    }

    public static void FinalizeLocationService()
    {
        LOGHelper.Log("Apollo Manager: Finalize Location Service");
        if (sLocationService != null)
        {
            sLocationService.GetLocationEvent -= OnLocation;
            sLocationService = null;
        }
    }

    public static void FinalizePayService()
    {
        if (sPayService != null)
        {
            sPayService.InitializeEvent -= OnPayInitialize;
            sPayService.PayEvent -= OnPayEvent;
            sPayService = null;
        }
    }

	/// <summary>
	/// Only logs the outcome.
	/// </summary>
	private static void OnAccountInitialize(Apollo.ApolloResult result, Apollo.ApolloBufferBase initInfo)
	{
		if (result == Apollo.ApolloResult.Success)
		{
			LOGHelper.Log("Apollo Manager: Account Initialize Success");
		}
		else
		{
			LOGHelper.Log("Apollo Manager: Account Initialize Failed");
		}
	}

	/// <summary>
	/// On success it clears the login-parameter cache, stores the account, sets the open id as the
	/// Bugly user, starts the profile and account-link request, and then starts the directory
	/// query. The result is stored and LoginEvent is raised for success and failure alike, after
	/// those follow-up requests have started.
	/// </summary>
	private static void OnAccountLogin(Apollo.ApolloResult result, Apollo.ApolloAccountInfo accountInfo)
	{
		if (result == Apollo.ApolloResult.Success)
		{
			LOGHelper.Log("Apollo Manager: Login success");

            if (null != s_loginParameters)
            {
                s_loginParameters.Clear();
            }

            if (accountInfo.Platform == Apollo.ApolloPlatform.Facebook)
			{
				s_loggedFacebook = true;
			}
			else
			{
				s_loggedFacebook = false;
			}

			iMSDKAdapter.IMSDKAccountInfo info = accountInfo as iMSDKAdapter.IMSDKAccountInfo;

			LOGHelper.Log("OpenId: ", info.OpenId);
			LOGHelper.Log("NickName: ", info.UserName);
			for (int i = 0; i < info.PermissionList.Count; ++i)
			{
				LOGHelper.Log("PermissionList: ", i.ToString(), ": ", info.PermissionList[i]);
			}

            sAccountInfo = info;
            SetBuglyUserId(info.OpenId);

            GetUserProfileAndRelate2ThirdAccount();

            // Uses the open id just stored. QueryTDir ignores the call if a query is already
            // running or s_instance is null.
            QueryTDir(sAccountInfo.OpenId);
		}
		else
		{
			LOGHelper.Log("Apollo Manager: Login Failed ", result.ToString());
		}
		// Stored before LoginEvent fires, so handlers can read it through IsLoginSuccess.
		sLoginResult = result;
		if (sLoginHandler != null)
		{
			sLoginHandler();
		}
	}

	/// <summary>
	/// Records the result. Logout already replaced the account record when the request was made.
	/// </summary>
	private static void OnAccountLogout(Apollo.ApolloResult result)
	{
		sLogoutResult = result;
		if (result == Apollo.ApolloResult.Success)
		{
			LOGHelper.Log("Apollo Manager: Logout Success");
		}
		else
		{
			LOGHelper.Log("Apollo Manager: Logout Failed ", result.ToString());
		}
	}

	private static void OnAccountReset(Apollo.ApolloResult result)
	{
		if (result == Apollo.ApolloResult.Success)
		{
			LOGHelper.Log("Apollo Manager: Reset Success");
		}
		else
		{
			LOGHelper.Log("Apollo Manager: Reset Failed ", result.ToString());
		}
	}

	/// <summary>
	/// Only logs. GetAccessToken keeps reading the token from the stored account record.
	/// </summary>
	private static void OnAccessRefreshToken(Apollo.ApolloResult result, List<Apollo.ApolloToken> tokenList)
	{
		if (result == Apollo.ApolloResult.Success)
		{
			LOGHelper.Log("Apollo Manager: Refresh Token Success");
		}
		else
		{
			LOGHelper.Log("Apollo Manager: Refresh Token Failed ", result.ToString());
		}
	}

	private static void OnSnsInitialize(Apollo.ApolloResult result)
	{
        if (result == Apollo.ApolloResult.Success)
        {
            LOGHelper.Log("Apollo Manager: SNS Initialize Success");
        }
        else
        {
            LOGHelper.Log("Apollo Manager: SNS Initialize Failed");
        }
        // This runs on every SNS initialization, including the one triggered when OnSnsShare
        // switches back to Ralvilor. OnSnsShare clears the WeChat handler before that restore so the
        // share is not sent twice.
        if (sShareSwitchToWechatHandler != null)
        {
            LOGHelper.Log("Apollo Manager: call ShareSwitchToWechatInitializeEvent");
            sShareSwitchToWechatHandler(result);
        }
    }

    /// <summary>
    /// Every waiting delegate receives the same FriendList instance.
    /// </summary>
    private static void OnSnsGetFriends(Apollo.ApolloResult result, iMSDKAdapter.IMSDKPersonCollection personCollection)
    {
        if (result == Apollo.ApolloResult.Success)
        {
            LOGHelper.Log("Apollo Manager: SNS GetFriends Success");
            iMSDKAdapter.IMSDKPersonCollection info = personCollection;
            LOGHelper.Log("User openId:" + info.UserInfo.OpenId);
            LOGHelper.Log("User Friend Nums:", info.UserInfo.FriendNums.ToString());

            for (int i = 0; i < sListGetFriendsDlg.Count; ++i)
            {
                if (sListGetFriendsDlg[i] != null)
                {
                    sListGetFriendsDlg[i](info.FriendList);
                }
            }
            sListGetFriendsDlg.Clear();
        }
        else
        {
            LOGHelper.Log("sns GetFriends failed");
        }
    }

    /// <summary>
    /// After the handler is called the field is cleared, so a later invite callback for the same
    /// request finds no handler.
    /// </summary>
    private static void OnSnsInvite(Apollo.ApolloResult result)
    {
        if (result == Apollo.ApolloResult.Success)
        {
            LOGHelper.Log("Apollo Manager: SNS Invite Success");
        }
        else
        {
            LOGHelper.Log("Apollo Manager: SNS Invite Failed");
        }
        if (sInviteFriendsHandler != null)
        {
            sInviteFriendsHandler(result,null);
            sInviteFriendsHandler = null;
        }
    }

    private static void OnSnsSendMessage(Apollo.ApolloResult result)
    {
        if (result == Apollo.ApolloResult.Success)
        {
            LOGHelper.Log("Apollo Manager: SNS SendMessage Success");
        }
        else
        {
            LOGHelper.Log("Apollo Manager: SNS SendMessage Failed");
        }
        if (sSendMessageHandler != null)
        {
            sSendMessageHandler(result);
            sSendMessageHandler = null;
        }
    }

    private static void OnSnsShare(Apollo.ApolloResult share_result)
    {
        Apollo.ApolloResult result = share_result;

        // The plugin is switched back to Ralvilor before the share handler runs. Listeners therefore
        // see the result with SNS already restored.
        if (sRalvilorShareToWechat == true)
        {
            LOGHelper.Log("Apollo Manager: switch share plugin back to ralvilor");
            sRalvilorShareToWechat = false;
            sShareSwitchToWechatHandler = null;
            sSnsService.Initialize(Apollo.ApolloPlatform.Ralvilor);
        }

        if (result == Apollo.ApolloResult.Success)
        {
            LOGHelper.Log("Apollo Manager: SNS Share Success");
        }
        else
        {
            LOGHelper.Log("Apollo Manager: SNS Share Failed");
        }
        // The handler is cleared after one call, so each Share call delivers at most one result.
        if (sShareHandler != null)
        {
            sShareHandler(result);
            sShareHandler = null;
        }
    }

    private static void OnWebviewOpenUrl(Apollo.ApolloResult result, int state)
    {
        if (result == Apollo.ApolloResult.Success)
        {
            LOGHelper.Log("Apollo Manager: Webview OpenUrl Success");
        }
        else
        {
            LOGHelper.Log("Apollo Manager: Webview OpenUrl Failed");
        }
    }

    private static void OnLocation(Apollo.ApolloResult result, iMSDKAdapter.IMSDKLocationInfo location)
    {
        if (result == Apollo.ApolloResult.Success)
        {
            LOGHelper.Log("Apollo Manager: Location GetLocation Success");
            iMSDKAdapter.IMSDKLocationInfo info = location;
            if (info != null)
            {
				LOGHelper.Log("City: ", info.CityName + ", Province: ", info.ProvinceName, ", Country: ", info.CountryName);
			}
        }
        else
        {
            LOGHelper.Log("Apollo Manager: Location GetLocation Failed");
        }
        if (sGetLocationHandler != null)
        {
            sGetLocationHandler(result,location);
            sGetLocationHandler = null;
        }
    }

    /// <summary>
    /// Any response sets sPaymentState back to Idle, including one that is not an
    /// IMSDKPayResponseInfo; such a response is not passed to PayEvent. A Result of 0 is logged as
    /// success, and the value is passed unchanged to PayEvent.
    /// </summary>
    private static void OnPayEvent(Apollo.ApolloBufferBase payResponseInfo)
    {
		LOGHelper.Log("Apollo Manager: OnPayEvent");

        iMSDKAdapter.IMSDKPayResponseInfo info = payResponseInfo as iMSDKAdapter.IMSDKPayResponseInfo;

		if (null == info)
		{
			LOGHelper.Log("Apollo Manager: Pay Error, info is null");
			sPaymentState = PaymentState.Idle;
			return;
		}

		sPaymentState = PaymentState.Idle;

		ApolloPayInfo pi = new ApolloPayInfo();
		pi.ErrorMsg			= info.ErrorMsg;
		pi.InnerCode		= info.InnerCode;
		pi.RetBillNo		= info.RetBillNo;
		pi.RealSaveNum		= info.RealSaveNum;
		pi.PayChannel		= info.PayChannel;
		pi.PayState			= info.PayState;
		pi.ProvideState		= info.ProvideState;
		pi.ExtendInfo		= info.ExtendInfo;
		pi.ExtendInfo1		= info.ExtendInfo1;
		pi.ExtendInfo2		= info.ExtendInfo2;
		pi.ExtendInfo3		= info.ExtendInfo3;
		pi.NetErrorStep		= info.NetErrorStep;
		pi.OpenId			= info.OpenId;
		pi.OpenKey			= info.OpenKey;
		pi.SessionId		= info.SessionId;
		pi.SessionType		= info.SessionType;
		pi.PayItem			= info.PayItem;
		pi.ProductId		= info.ProductId;
		pi.Pf				= info.Pf;
		pi.PfKey			= info.PfKey;
		pi.IsDepositGameCoin= info.IsDepositGameCoin;
		pi.ProductType		= info.ProductType;
		pi.ZoneId			= info.ZoneId;
		pi.VarItem			= info.VarItem;
		pi.BillNo			= info.BillNo;
		pi.TransactionId	= info.TransactionId;
		pi.IsReprovide		= info.IsReprovide;

        if (info.Result == 0)
        {
            LOGHelper.Log("Apollo Manager: Pay Success");
        }
        else
		{
			LOGHelper.Log("Apollo Manager: Pay Failed! ", info.Result.ToString(), " ", info.ErrorMsg);
		}

		if (sPayHandler != null)
		{
			sPayHandler(info.Result,pi);
		}
	}

    private static void OnPayInitialize(Apollo.ApolloResult result)
    {
        if (result == Apollo.ApolloResult.Success)
        {
			LOGHelper.Log("Apollo Manager: Pay Initialize Success");
		}
		else
		{
			LOGHelper.Log("Apollo Manager: Pay Initialize Failed " + result.ToString());
		}
    }

    /// <summary>
    /// Converts each friend into a FriendProfile and passes the list to GetInvitableFriendsEvent.
    /// On failure the event receives null.
    /// </summary>
    private static void OnRalvilorGetFriends(Apollo.ApolloResult result, iMSDKAdapter.IMSDKRalvilorFriendList friendsList)
    {
        if (result == Apollo.ApolloResult.Success)
        {
            LOGHelper.Log("Apollo Manager: Get Ralvilor Friends Success. ");
            List<FriendProfile> listProfile = new List<FriendProfile>(friendsList.FriendList.Count);
			for (int i = 0; i < friendsList.FriendList.Count; ++i) {
				iMSDKAdapter.IMSDKRalvilorFriendProfile fp = friendsList.FriendList[i];
				FriendProfile newFP = new FriendProfile();
				newFP.userId = fp.UserId; 
				newFP.userName = fp.UserName;
				newFP.height = fp.Height;
				newFP.width = fp.Width;
				newFP.isSilhouette = fp.IsSilhouette;
				newFP.imageUrl = fp.ImageUrl;
				listProfile.Add(newFP);
			}

            if (sGetInvitableFriendsHandler != null)
            {
                sGetInvitableFriendsHandler(listProfile);
            }
        }
        else
        {
            LOGHelper.Log("Apollo Manager: Get Products Fails " + result.ToString());
            if (sGetInvitableFriendsHandler != null)
            {
                sGetInvitableFriendsHandler(null);
            }
        }
    }

    /// <summary>
    /// Only logs the product ids returned by the pay service; nothing stores them.
    /// </summary>
    private static void OnGetProducts(Apollo.ApolloResult result, List<string> productInfos)
    {
        if (result == Apollo.ApolloResult.Success)
        {
            LOGHelper.Log("Apollo Manager: Get Products Success. Products:",string.Join(",", productInfos.ToArray()));
        }
        else
        {
            LOGHelper.Log("Apollo Manager: Get Products Fails " + result.ToString());
        }
    }

    private void OnMultiWindowModeChanged(string result)
    {
		LOGHelper.Log("Apollo Manager: OnMultiWindowModeChanged:" + result);
    }

	#region LiveBroadcast
	// ---------------------- live_broadcast 
	
	private static RalvilorLiveBroadcastCallback LiveBroadcastStartEvent;
	/// <summary>
	/// Multicast callbacks that StartLiveBroadcast adds to and ClearLiveBroadcastListener empties.
	/// </summary>
	private static RalvilorLiveBroadcastCallback LiveBroadcastStopEvent;
	
	public static void StartLiveBroadcast(
		RalvilorLiveBroadcastCallback startCallback,
		RalvilorLiveBroadcastCallback stopCallback
	)
	{
		LOGHelper.Log("Apollo Manager: StartLiveBroadcast");
		// Each call adds the service handlers and the caller's callbacks again, so two starts
		// without ClearLiveBroadcastListener in between deliver each event twice. sRalvilorService
		// must be non-null here.
		sRalvilorService.StartBroadcastEvent += OnLiveBroadcastStart;
		sRalvilorService.StopBroadcastEvent += OnLiveBroadcastStop;
		LiveBroadcastStartEvent += startCallback;
		LiveBroadcastStopEvent += stopCallback;
		sRalvilorService.StartLiveBroadcast();
	}
	
	/// <summary>
	/// Without the Ralvilor service it returns before clearing the callback fields, so the stored
	/// callbacks remain.
	/// </summary>
	public static void ClearLiveBroadcastListener()
	{
		LOGHelper.Log("Apollo Manager: ClearLiveBroadcastListener");
		if (null == sRalvilorService){
			return;
		}
		sRalvilorService.StartBroadcastEvent -= OnLiveBroadcastStart;
		sRalvilorService.StopBroadcastEvent -= OnLiveBroadcastStop;
		LiveBroadcastStartEvent = null;
		LiveBroadcastStopEvent = null;
	}
	
	/// <summary>
	/// Passes show and result to every start callback added since the last clear.
	/// </summary>
	private static void OnLiveBroadcastStart(bool show, string result)
	{
		LOGHelper.Log("Apollo Manager: OnLiveBroadcastStart:",show," ",result);
		if (LiveBroadcastStartEvent!=null) {
			LiveBroadcastStartEvent(show,result);
		}
	}
	
	/// <summary>
	/// Passes show and result to every stop callback added since the last clear.
	/// </summary>
	private static void OnLiveBroadcastStop(bool show, string result)
	{
		LOGHelper.Log("Apollo Manager: OnLiveBroadcastStop:",show," ",result);
		if (LiveBroadcastStopEvent!=null) {
			LiveBroadcastStopEvent(show,result);
		}
	}
	

	public static int GetSystemVersion()
	{
		int result=0;
		// Returns 0 when the Ralvilor service is missing.
		if (sRalvilorService!=null) {
			result=sRalvilorService.GetSystemVersion();
		}
		LOGHelper.Log("Apollo Manager: GetSystemVersion result=",result);
		return result;
	}
	#endregion
    #endregion

}
