/*
 * Holds channel-specific settings as static members: payment identifiers and price tables per
 * platform, update service identifiers and channels, and web and CDN addresses. The public static
 * fields can be reassigned at run time, and the static readonly ones are fixed once the class is
 * initialised. The const values are copied into any code that uses them when that code compiles,
 * so changing a const means rebuilding that code.
 */
using UnityEngine;
/// <summary>
/// 此文件用于存储C#代码中相关渠道的常量
/// </summary>

namespace Moba
{
	public class GlobalChannelConstant
	{

		public static uint TSS_ID = 0;
		public static string PAYMENT_TAG = "RALVILOR_TW";
		//付费相关参数
		public static string OFFER_ID_ANDROID = "YOUR_ANDROID_OFFER_ID";
		public static string OFFER_ID_IOS = "YOUR_IOS_OFFER_ID";
		public static string GOOGLE_WALLET_PUBLIC_KEY = string.Empty;

		//充值金额与ID的映射关系，索引0-8分别对应6-648,params = "0.99"
		public static string[] PAYMENT_PRODUCTS_ID_IOS = new string[] { "tw.qmcs.1usd", "tw.qmcs.2usd", "tw.qmcs.5usd", "tw.qmcs.10usd", "tw.qmcs.18usd", "tw.qmcs.30usd", "tw.qmcs.50usd", "tw.qmcs.70usd", "tw.qmcs.100usd" };
		/// <summary>
		/// For each platform, the product, pay item and price arrays run in parallel with nine
		/// entries each, so index 2 selects pay item "170" and price "$4.99" together; adding a
		/// tier means extending every array of that platform at the same index.
		/// </summary>
		public static string[] PAYMENT_PRODUCTS_ID_ANDROID = new string[] { "tw.qmcs.1usd", "tw.qmcs.2usd", "tw.qmcs.5usd", "tw.qmcs.10usd", "tw.qmcs.18usd", "tw.qmcs.30usd", "tw.qmcs.50usd", "tw.qmcs.70usd", "tw.qmcs.100usd" };
		//充值金额与price的映射关系，索引0-8分别对应6-648
		public static string[] PAYMENT_PAY_ITEM_IOS = new string[] { "34", "68", "170","340","612","1020","1700","2380","3400" };

		public static string[] PAYMENT_PAY_ITEM_ANDROID = new string[] { "34", "68", "170","340","612","1020","1700","2380","3400" };

		public static string[] PAYMENT_PAY_PRIZE_IOS = new string[] { "$0.99", "$1.99", "$4.99", "$9.99", "$17.99", "$29.99", "$49.99", "$69.99", "$99.99" };
		/// <summary>
		/// The iOS and Android arrays hold the same values, but nothing links them, so each must be
		/// edited separately.
		/// </summary>
		public static string[] PAYMENT_PAY_PRIZE_ANDROID = new string[] { "$0.99", "$1.99", "$4.99", "$9.99", "$17.99", "$29.99", "$49.99", "$69.99", "$99.99" };

		//Gcloud相关内容
		public static readonly string GCloud_TestDirUrl = "pre-dir.4.YOUR_TEST_GAME_ID.gcloudcs.com";
		public static readonly int GCloudGameId = 0;
		/// <summary>
		/// These update service settings are static readonly, so they are fixed for the run and
		/// cannot be reassigned like the payment fields above.
		/// </summary>
		public static readonly string GCloudGameKey = "YOUR_GCLOUD_GAME_KEY";
		public static readonly string GCloud_DownloadUrl = "download.1.YOUR_GAME_ID.hkgcloudcs.com";
		public static readonly string GCloud_DirUrl = "dir.3.YOUR_GAME_ID.hkgcloudcs.com";

		/// <summary>
		/// These two channel numbers are const, so code that reads them holds its own compiled
		/// copy.
		/// </summary>
		public const uint GCloud_Update_Channel = 501;
		public const uint GCloud_HD_Update_Channel = 503;

		//公告页URL
		public const string URL_PropertyPrompt = "https://news.example/webplat/info/news_version3/15332/15685/15686/15961/m11790/201508/371369.shtml";
		//连城官网首页URL
		public const string URL_Official = "https://portal.example";
		//用户隐私协议
		public const string URL_UserAgreement = "https://terms.example/contract.shtml";
		//隐私政策
		public const string URL_Privacy = "https://legal.example/en-us/zc/privacypolicy.shtml";
		//服务条款
		public const string URL_TermsOfService = "https://legal.example/en-us/zc/termsofservice.shtml";
		//兑换码QQ
		public const string URL_CDKeyQQ = "https://news.example/act/agile/29416/index.html";
		//兑换码微信
		public const string URL_CDKeyWeiXin = "https://news.example/act/agile/29416/index.html";
		//QQ兴趣部落
		public const string URL_QQInterestClan = "https://community.example/mobile/barindex.html?_wv=1027&bid=227045&_bid=128&from=share_link#=type&target=hot&scene=search&webview=1";
		//QQ客服
		public const string URL_Kefu = "https://support.example/touch/scene_product.html?scene_id=kf996";
		//官Facebook链接
		public const string UIL_OfficialFacebook = "https://www.facebook.com/artemis.moba/";
		//心得帖
		public const string UIL_OtherGameWeb = "https://forum.gamer.com.tw/B.php?bsn=30551&subbsn=0";

		/// <summary>
		/// Each path here matches the tail of the CDN_Url with the same prefix below.
		/// </summary>
		public const string DEV_CDN_Path = "/jalberen/patch_dev/Notices/";
		public const string RELEASE_CDN_Path = "/jalberen/patch_release/Notices/";
		public const string Audit_CDN_Path = "/jalberen/patch_dev/ios/audit/Notices/";
		public const string GrayVer_CDN_Path = "/jalberen/patch_dev/gray/Notices/";

		/// <summary>
		/// Each CDN_Url is the matching CDN_Path with the same host in front; the two sets are
		/// separate literals, so a path change must be made in both.
		/// </summary>
		public const string DEV_CDN_Url = "https://cdn.example/jalberen/patch_dev/Notices/";
		public const string RELEASE_CDN_Url = "https://cdn.example/jalberen/patch_release/Notices/";
		public const string Audit_CDN_Url = "https://cdn.example/jalberen/patch_dev/ios/audit/Notices/";
		public const string GrayVer_CDN_Url = "https://cdn.example/jalberen/patch_dev/gray/Notices/";

		public const string SQ_URL = "https://gateway.example/";
		public const string CDKEY_URL = "https://portal.example/event/exchange/success.html";
		/// <summary>
		/// Holds the same value as SQ_URL; changing one does not change the other.
		/// </summary>
		public const string CHEATS_URL = "https://gateway.example/";
		public const string HERO_VIDIO_GUIDE_URL = "https://gateway.example/strategyinner.html";
	}
}
