// Stand-in for the GCloud SDK's entry point and its result type.
namespace GCloud
{
    public enum ErrorCode
    {
        None = 0,
        InnerError = 1,
        NetworkException = 2,
        Timeout = 3,
        InvalidArgument = 4,
        NotInitialized = 5,
    }

    public class Result
    {
        public ErrorCode ErrorCode;
        public string Reason;

        public Result(ErrorCode errorCode, string reason = "")
        {
            ErrorCode = errorCode;
            Reason = reason;
        }
    }

    public class InitializeInfo
    {
        public int GameId;
        public string GameKey;

        public InitializeInfo(int gameId, string gameKey)
        {
            GameId = gameId;
            GameKey = gameKey;
        }
    }

    public class IGCloud
    {
        private static readonly IGCloud s_instance = new IGCloud();

        public static IGCloud Instance { get { return s_instance; } }

        public InitializeInfo Info { get; private set; }

        public Result Initialize(InitializeInfo info)
        {
            Info = info;
            return new Result(ErrorCode.None);
        }
    }
}
