// Stand-in for the iMSDK adapter's statistics service: the events, purchases and logs it is given
// are kept (there is no statistics server), for the channels its filter lets through.
using System.Collections.Generic;
using Apollo;

namespace iMSDKAdapter
{
    public class IMSDKStatisticsService : IiMSDKStatisticsService
    {
        private List<string> m_filter = new List<string>();
        private readonly Dictionary<string, string> m_userData = new Dictionary<string, string>();
        private int m_logCache = 30 * 1024;

        public bool AutoExceptionReport { get; private set; }
        public bool AutoCrashReport { get; private set; }
        public readonly List<string> Events = new List<string>();

        public bool initialize(IMSDKStatChannels channels, bool useExtendBulgy)
        {
            if (channels != null)
            {
                m_filter = new List<string>(channels.Channels);
            }
            return true;
        }

        public List<string> GetFilter() { return new List<string>(m_filter); }
        public void SetFilter(List<string> channels) { m_filter = channels != null ? new List<string>(channels) : new List<string>(); }
        public void ClearFilter() { m_filter.Clear(); }
        public void SetAutoExceptionReport(bool enable = false) { AutoExceptionReport = enable; }
        public void SetAutoCrashReport(bool enable = false) { AutoCrashReport = enable; }
        public void SetLogCache(int byteSize) { m_logCache = System.Math.Max(0, System.Math.Min(byteSize, 100 * 1024)); }

        public void BuglyLog(IMSDKBuglyLevel level, string tag, string log)
        {
            Events.Add("log:" + level + ":" + tag + ":" + log);
        }

        public void BuglyUserData(string key, string value) { m_userData[key] = value; }

        public void ReportEvent(string eventName, string eventBody, bool realtime = false)
        {
            Events.Add(eventName + ":" + eventBody);
        }

        public void ReportEvent(string eventName, Dictionary<string, string> paramDict, bool realtime = false)
        {
            ReportEvent(eventName, LitJson.JsonMapper.ToJson(paramDict), realtime);
        }

        public void ReportPurchase(string purchaseName, string currencyCode, string expense, bool realtime = false)
        {
            Events.Add("purchase:" + purchaseName + ":" + currencyCode + ":" + expense);
        }

        public void TrackEvent(string eventName, string eventBody, int stage) { Events.Add("track:" + eventName + ":" + stage + ":" + eventBody); }
        public void TrackPage(string pageName, int stage) { Events.Add("page:" + pageName + ":" + stage); }
        public void SpeedTest(List<string> hostList) { }
        public void SpeedTest(Dictionary<string, int> hostDict) { }
    }
}
