// Stand-in for the Apollo SDK's system and pay service contracts and their enums.
namespace Apollo
{
    public enum SystemPermission
    {
        Camera = 0,
        RecordAudio = 1,
        Location = 2,
        Storage = 3,
        PhoneState = 4,
    }

    public enum ApolloLanguage
    {
        Chinese = 0,
        English = 1,
    }

    public interface IApolloSystemService : IApolloServiceBase
    {
        bool IsDeviceRooted();
        int CheckPermission(SystemPermission permission);
        string GetUUID();
        string GetIDFA();
    }

    public delegate void PayInitializeHandle(ApolloResult result);
    public delegate void PayEventHandle(ApolloBufferBase payResponseInfo);

    public interface IApolloPayService
    {
        event PayInitializeHandle InitializeEvent;
        event PayEventHandle PayEvent;
        bool Initialize(ApolloBufferBase initInfo);
        bool Pay(ApolloBufferBase payInfo);
    }
}
