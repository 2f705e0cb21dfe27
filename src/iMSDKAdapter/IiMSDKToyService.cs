using Apollo;

namespace iMSDKAdapter
{
    /// <summary>
    /// API版本3.1支持
    /// </summary>
    public delegate void ToyBannerCallback(ApolloResult result, string state);

    /// <summary>
    /// API版本3.1支持
    /// </summary>
    public delegate void ToyNoticeCallback(ApolloResult result, string screenName);

    /// <summary>
    /// API版本3.1支持
    /// </summary>
    public delegate void ToyFriendCallback(ApolloResult result, IMSDKToyFriends friends);

    /// <summary>
    /// Result-only callback for the Toy calls that return no payload: ShowAgreement,
    /// ShowSettlementFund, ShowPlate and the backup and restore windows.
    /// </summary>
    public delegate void ToyServiceCallBack(ApolloResult result);

    /// <summary>
    /// Toy contract for banners, notices, help pages and backups. ShowBanner takes an int group
    /// code and ShowForum an int forum ID. ShowPlate takes an int group and IMSDKPlateParams, which
    /// ShowHelpCenter and ShowCustomerService also take. ShowFAQ, ShowForum, ShowHelpCenter and
    /// ShowCustomerService take no callback and return void, so they report nothing. Language and
    /// country codes have matching get and set pairs. GetFriends pages with nextPage and filters
    /// with filterType. Per its note, it serves only Facebook on overseas builds and Amazon login
    /// on domestic builds.
    /// </summary>
    public interface IiMSDKToyService : IApolloServiceBase
    {
        /// <summary>
        /// API版本3.1支持，展示横幅
        /// </summary>
        /// <param name="groupCode">分组号</param>
        /// <param name="callback">回调函数</param>
        void ShowBanner(int groupCode, ToyBannerCallback callback = null);

        /// <summary>
        /// API版本3.1支持，展示结束界面（Toy API 3.1支持）
        /// </summary>
        /// <param name="callback">回调函数</param>
        void ShowEndingBanner(ToyBannerCallback callback = null);

        /// <summary>
        /// API版本3.1支持，展示Facebook协议（Toy API 3.1支持）
        /// </summary>
        /// <param name="callback">回调函数</param>
        void ShowAgreement(ToyServiceCallBack callback = null);

        /// <summary>
        /// API版本3.1支持，展示结算的基金（Toy API 3.1支持）
        /// </summary>
        /// <param name="itemName">物品名称</param>
        /// <param name="itemPrice">物品单价</param>
        /// <param name="callback">回调函数</param>
        void ShowSettlementFund(string itemName, string itemPrice, ToyServiceCallBack callback = null);


        /// <summary>
        /// API版本3.1支持，展示公告界面（Toy API 3.1支持）
        /// </summary>
        /// <param name="callback">回调函数</param>
        void ShowNotice(ToyNoticeCallback callback = null);

        /// <summary>
        /// API版本3.1支持，打开FAQ页面（Toy API 3.4支持）
        /// </summary>
        void ShowFAQ();

        /// <summary>
        /// API版本3.1支持，打开论坛页面（Toy API 3.4支持）
        /// </summary>
        /// <param name="forumId">论坛ID</param>
        void ShowForum(int forumId);

        /// <summary>
        /// API版本3.1支持，打开帖子（Toy API 3.4支持）
        /// </summary>
        /// <param name="group">群组id</param>
        /// <param name="param">Toy参数</param>
        /// <param name="callback">回调函数</param>
        void ShowPlate(int group, IMSDKPlateParams param, ToyServiceCallBack callback = null);

        /// <summary>
        /// API版本3.1支持，打开帮助中心（Toy API 3.4支持）
        /// </summary>
        /// <param name="param">Toy参数</param>
        void ShowHelpCenter(IMSDKPlateParams param);

        /// <summary>
        /// API版本3.1支持，打开客服页面（Toy API 3.4支持）
        /// </summary>
        /// <param name="param">Toy参数</param>
        void ShowCustomerService(IMSDKPlateParams param);

        /// <summary>
        /// API版本3.1支持，打开备份窗口（Toy API 3.4支持）
        /// </summary>
        /// <param name="title">窗口标题</param>
        /// <param name="callback">回调函数</param>
        void ShowDataBackup(string title = "", ToyServiceCallBack callback = null);

        /// <summary>
        /// API版本3.1支持，打开恢复窗口（Toy API 3.4支持）
        /// </summary>
        /// <param name="title">窗口标题</param>
        /// <param name="callback">回调函数</param>
        void ShowDataRestore(string title = "", ToyServiceCallBack callback = null);


        /// <summary>
        /// API版本3.1支持，获取语言编码（Toy API 3.4支持）
        /// </summary>
        /// <returns>编码</returns>
        string GetLangCode();


        /// <summary>
        /// API版本3.1支持，设置语言编码（Toy API 3.4支持）
        /// </summary>
        /// <param name="local">编码代号</param>
        void SetLangCode(string local);


        /// <summary>
        /// API版本3.1支持，获取国家编码（Toy API 3.4支持）
        /// </summary>
        /// <returns>编码</returns>
        string GetCountry();


        /// <summary>
        /// API版本3.1支持，设置国家编码（Toy API 3.4支持）
        /// </summary>
        void SetCountry(string country);

        /// <summary>
        /// API版本3.4支持，获取社交好友信息列表(目前仅支持海外版的FB和国内版的Amazon Login Sns)
        /// </summary>
        /// <param name="snsType">Sns类型</param>
        /// <param name="nextPage">下一页请求参数</param>
        /// <param name="filterType">过滤类型</param>
        /// <param name="callback">回调函数</param>
        void GetFriends(int snsType, int nextPage, string filterType, ToyFriendCallback callback = null);
    }
}
