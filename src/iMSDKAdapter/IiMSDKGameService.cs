using Apollo;

namespace iMSDKAdapter
{
    /// <summary>
    /// Achievement and leaderboard contract. Initialize must run from the game's main Activity.
    /// CheckServiceAvailable answers synchronously. CheckServiceInstall, sign-in and sign-out
    /// answer through a required callback. Boards and achievements are named by string IDs.
    /// UnlockAchieve's count matters only for counted achievements on Amazon GameCircle, and it
    /// defaults to 0.
    /// </summary>
    public interface IiMSDKGameService : IApolloServiceBase
    {
        /// <summary>
        /// API版本3.1支持，初始化, 必须在游戏主Activity中调用
        /// </summary>
        bool Initialize();

        /// <summary>
        /// API版本3.1支持，用户登录，Google服务无需登陆
        /// </summary>
        /// <param name="callback">回调函数</param>
        void SetupService(GameServiceCallBack callback);

        /// <summary>
        /// API版本3.1支持，退出登录
        /// </summary>
        /// <param name="callback">回调函数</param>
        void SignOutService(GameServiceCallBack callback);

        /// <summary>
        /// API版本3.1支持，检查所选平台服务是否安装
        /// </summary>
        /// <param name="callback">回调函数</param>
        void CheckServiceInstall(GameServiceCallBack callback);

        /// <summary>
        /// 调用此函数检查远程服务是否可用 
        /// </summary>
        /// <returns>是否可用</returns>
        bool CheckServiceAvailable();

        /// <summary>
        /// API版本3.1支持，提交积分(谷歌服务无需登陆)
        /// </summary>
        /// <param name="board">排行榜ID</param>
        /// <param name="score">分数</param>
        /// <param name="callback">回调函数</param>
        void SetScore(string board, int score, GameServiceCallBack callback);

        /// <summary>
        /// API版本3.1支持，解锁成就(Amazon,GooglePlay使用, AmazonGameCircle使用)
        /// </summary>
        /// <param name="achieve">成就ID</param>
        /// <param name="callback">回调函数</param>
        /// <param name="count">计数器的值。AmazonGameCircle专用, 如果是非计数的成就,此参数无效</param>
        void UnlockAchieve(string achieve, GameServiceCallBack callback, int count = 0);

        /// <summary>
        /// API版本3.1支持，显示成就界面
        /// </summary>
        /// <param name="callback">回调函数</param>
        void ShowAchieves(GameServiceCallBack callback = null);

        /// <summary>
        /// API版本3.1支持，显示积分排行榜
        /// </summary>
        /// <param name="board">排行榜id</param>
        /// <param name="callback">回调函数</param>
        void ShowLeaderBoard(string board, GameServiceCallBack callback = null);
    }
}
