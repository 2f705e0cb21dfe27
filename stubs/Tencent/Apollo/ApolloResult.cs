// Stand-in for the Apollo SDK's result code and login info. A result carries its code and, when it
// comes from the iMSDK adapter, the SDK's own code and message; results compare by code.
namespace Apollo
{
    public struct ApolloResult
    {
        public int RetCode;
        public int Extend;
        public string Message;
        public int ThirdCode;
        public string ThirdMessage;

        public ApolloResult(int retCode)
        {
            RetCode = retCode;
            Extend = 0;
            Message = null;
            ThirdCode = 0;
            ThirdMessage = null;
        }

        public static ApolloResult Success { get { return new ApolloResult(0); } }
        public static ApolloResult Failure { get { return new ApolloResult(1); } }
        public static ApolloResult Aborted { get { return new ApolloResult(2); } }

        public static implicit operator ApolloResult(int retCode) { return new ApolloResult(retCode); }
        public static explicit operator int(ApolloResult result) { return result.RetCode; }

        public static bool operator ==(ApolloResult a, ApolloResult b) { return a.RetCode == b.RetCode; }
        public static bool operator !=(ApolloResult a, ApolloResult b) { return a.RetCode != b.RetCode; }
        public override bool Equals(object o) { return o is ApolloResult && ((ApolloResult)o).RetCode == RetCode; }
        public override int GetHashCode() { return RetCode; }

        public override string ToString()
        {
            switch (RetCode)
            {
                case 0: return "Success";
                case 1: return "Failure";
                case 2: return "Aborted";
                default: return "ApolloResult(" + RetCode + ")";
            }
        }
    }

    public class ApolloLoginInfo
    {
    }
}
