// Stand-in for the Apollo SDK's result codes and login info.
namespace Apollo
{
    public enum ApolloResult
    {
        Success = 0,
        Failure = 1,
        Aborted = 2,
    }

    public class ApolloLoginInfo
    {
    }
}
