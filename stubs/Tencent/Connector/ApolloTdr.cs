// Stand-in for the Apollo SDK's TDR serialization types that the talker and http-object protocol
// interfaces name. The connector stand-in hands message objects on as they are, so nothing is packed.
namespace ApolloTdr
{
    public interface IPackable
    {
    }

    public interface IUnpackable
    {
    }

    public class TdrError
    {
        public enum ErrorType
        {
            TDR_NO_ERROR = 0,
        }
    }

    public class TdrWriteBuf
    {
    }

    public class TdrReadBuf
    {
    }

    public class TdrVisualBuf
    {
    }
}
