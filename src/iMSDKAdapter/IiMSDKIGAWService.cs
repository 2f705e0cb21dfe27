using System.Collections.Generic;
using Apollo;

namespace iMSDKAdapter
{
    /// <summary>
    /// API版本3.1支持，获取优惠券回调函数
    /// </summary>
    public delegate void RequestRewardCallback(ApolloResult result, List<IMSDKIGAWRewardInfo> rewardInfos);

    /// <summary>
    /// API版本3.1支持，展示推送回调函数
    /// </summary>
    public delegate void ShowPopupsCallback(string result);

    /// <summary>
    /// IGAW contract for targeting, popups and rewards. SetTargeting is overloaded for string,
    /// bool, int, float and long values under a string key. GetTargetingData returns a string
    /// whatever type was stored. Popups are loaded with LoadPopups and shown by spaceKey with
    /// ShowPopups. DestroyPopup frees only the most recent popup, and DestroyAllPopups frees every
    /// one. CheckCoupon redeems a given code. UseIGAWRewardServer selects the IGAW reward path.
    /// SetRequestReward receives rewards as a list of IMSDKIGAWRewardInfo. GiveRewardItem delivers
    /// a reward keyed by player characteristic ID. Most callbacks default to null, and these void
    /// methods then report nothing back.
    /// </summary>
    public interface IiMSDKIGAWService : IApolloServiceBase
    {
        /// <summary>
        /// API版本3.1支持，设置自定义用户信息
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        void SetUserInfo(IMSDKIGAWUserInfo userInfo);

        /// <summary>
        /// API版本3.1支持，自定义Cohort
        /// </summary>
        /// <param name="type">参数类型</param>
        /// <param name="filtername">参数名称</param>
        void SetCustomCohort(int type, string filtername);

        /// <summary>
        /// API版本3.1支持，设置Targeting
        /// </summary>
        /// <param name="data">Targeting值</param>
        /// <param name="key">Targeting键</param>
        void SetTargeting(string data, string key);

        /// <summary>
        /// API版本3.1支持，设置Targeting
        /// </summary>
        /// <param name="data">Targeting值</param>
        /// <param name="key">Targeting键</param>
        void SetTargeting(bool data, string key);

        /// <summary>
        /// API版本3.1支持，设置Targeting
        /// </summary>
        /// <param name="data">Targeting值</param>
        /// <param name="key">Targeting键</param>
        void SetTargeting(int data, string key);

        /// <summary>
        /// API版本3.1支持，设置Targeting
        /// </summary>
        /// <param name="data">Targeting值</param>
        /// <param name="key">Targeting键</param>
        void SetTargeting(float data, string key);

        /// <summary>
        /// API版本3.1支持，设置Targeting
        /// </summary>
        /// <param name="data">Targeting值</param>
        /// <param name="key">Targeting键</param>
        void SetTargeting(long data, string key);

        /// <summary>
        /// API版本3.1支持，设置Targeting
        /// </summary>
        /// <param name="key">Targeting键</param>
        string GetTargetingData(string key);

        /// <summary>
        /// API版本3.1支持，设置Tracker Targeting内容。
        /// </summary>
        void Flush();

        /// <summary>
        /// API版本3.1支持，设置推送权限
        /// </summary>
        void EnablePush(bool enable);

        /// <summary>
        /// API版本3.1支持，加载推送
        /// </summary>
        void LoadPopups(IGAWServiceCallback callback = null);

        /// <summary>
        /// API版本3.1支持，展示推送
        /// </summary>
        void ShowPopups(string spaceKey, ShowPopupsCallback callback = null);

        /// <summary>
        /// API版本3.1支持，释放最近一次使用的推送
        /// </summary>
        void DestroyPopup();

        /// <summary>
        /// API版本3.1支持，释放所有推送
        /// </summary>
        void DestroyAllPopups();

        /// <summary>
        /// API版本3.1支持，显示优惠券先
        /// </summary>
        /// <param name="callback">回调函数</param>
        void ShowCoupon(CouponCallback callback = null);

        /// <summary>
        /// API版本3.1支持，兑换优惠券
        /// </summary>
        /// <param name="code">Coupon code</param>
        /// <param name="callback">回调函数</param>
        void CheckCoupon(string code, CouponCallback callback = null);

        /// <summary>
        /// API版本3.1支持，设置使用IGAWReward的优惠券
        /// </summary>
        void UseIGAWRewardServer(bool IGAWorks);

        /// <summary>
        /// API版本3.1支持，
        /// 发放优惠券。在游戏玩家不经常下载/删除应用时，使用SharedPreference作为优惠券发放方式。当游戏玩家经常下载应用，
        /// 并且优惠券对于游戏角色相当重要，使用游戏角色信息发放优惠券
        /// </summary>
        /// <param name="rewardKey">Player Characteristic Id</param>
        /// <param name="callback">回调函数</param>
        void GiveRewardItem(string rewardKey, CompleteRewardCallback callback = null);

        /// <summary>
        /// API版本3.1支持，声明需要发放优惠券并且获取优惠券
        /// </summary>
        /// <param name="callback">回调函数</param>
        void SetRequestReward(RequestRewardCallback callback = null);
    }
}
