// Stand-in helper of the GCloud SDK: one HTTP GET to the service address the game configured
// (an address without a scheme is taken as http), answered in the background and picked up when
// the SDK is pumped.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace GCloud
{
    public class HttpQuery
    {
        private static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly Task<string> m_task;

        public HttpQuery(string address, string pathAndQuery)
        {
            string url = address.Contains("://") ? address : "http://" + address;
            Url = url.TrimEnd('/') + pathAndQuery;
            m_task = s_client.GetStringAsync(Url);
        }

        public string Url { get; private set; }

        public bool IsDone { get { return m_task.IsCompleted; } }

        public bool Failed { get { return m_task.IsFaulted || m_task.IsCanceled; } }

        public string Error
        {
            get { return m_task.Exception != null ? m_task.Exception.GetBaseException().Message : (m_task.IsCanceled ? "timeout" : null); }
        }

        public string Text { get { return m_task.IsCompletedSuccessfully ? m_task.Result : null; } }
    }
}
