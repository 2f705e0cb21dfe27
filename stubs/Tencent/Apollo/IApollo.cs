// Stand-in for the Apollo SDK's entry point: it is initialized once with the app's info, and then
// hands out the services that the installed adapter (the iMSDK adapter) provides.
using System.Collections.Generic;

namespace Apollo
{
    public enum ApolloLogPriority
    {
        None = 0,
        Info = 1,
        Error = 4,
    }

    public enum ApolloServiceType
    {
        Account = 0,
        Sns = 1,
        System = 2,
        Web = 3,
        Location = 4,
        Statistics = 5,
        Feedback = 6,
        Pay = 7,
        Ralvilor = 9,
    }

    public class ApolloInfo
    {
        public int ServiceId;
        public string PluginName;

        public ApolloInfo(int serviceId, string pluginName)
        {
            ServiceId = serviceId;
            PluginName = pluginName;
        }
    }

    public interface IApolloServiceBase
    {
    }

    public class ADebug
    {
        public enum LogPriority
        {
            Info = 0,
            Error = 2,
        }

        public static LogPriority Level = LogPriority.Error;
    }

    public class IApollo
    {
        private static readonly IApollo s_instance = new IApollo();
        private readonly Dictionary<ApolloServiceType, IApolloServiceBase> m_services = new Dictionary<ApolloServiceType, IApolloServiceBase>();
        private ApolloInfo m_info;

        public static IApollo Instance { get { return s_instance; } }

        public ApolloLogPriority LogPriority { get; private set; }

        public bool IsInitialized { get { return m_info != null; } }

        public ApolloResult Initialize(ApolloInfo info)
        {
            m_info = info;
            return ApolloResult.Success;
        }

        public void SetLogPriority(ApolloLogPriority priority)
        {
            LogPriority = priority;
        }

        // The adapter that is installed provides the services.
        public void AddService(ApolloServiceType type, IApolloServiceBase service)
        {
            m_services[type] = service;
        }

        // Services are handed out only once Apollo is initialized.
        public IApolloServiceBase GetService(ApolloServiceType type)
        {
            if (!IsInitialized)
            {
                return null;
            }
            IApolloServiceBase service;
            m_services.TryGetValue(type, out service);
            return service;
        }
    }
}
