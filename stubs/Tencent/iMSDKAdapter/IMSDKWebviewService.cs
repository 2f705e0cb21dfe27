// Stand-in for the iMSDK adapter's webview: it keeps the pages opened in it (back and forward move
// through them) and reports each opening on a later frame; a page asked for in the system browser
// goes to Application.OpenURL.
using System.Collections.Generic;
using Apollo;
using Tencent.iMSDK;

namespace iMSDKAdapter
{
    public class IMSDKWebviewService : IiMSDKWebviewService
    {
        public event WebviewOpenUrlHandle OpenUrlEvent;

        private readonly List<string> m_history = new List<string>();
        private int m_current = -1;
        private WebviewPosition m_position;

        public string CurrentUrl { get { return m_current >= 0 ? m_history[m_current] : null; } }

        public bool Initialize(WebviewPosition positon)
        {
            m_position = positon;
            return positon != null;
        }

        public void OpenUrl(string url, ExtraUrlInfo settings = null)
        {
            ApolloResult result = string.IsNullOrEmpty(url) ? ApolloResult.Failure : ApolloResult.Success;
            if (result == ApolloResult.Success)
            {
                if (settings != null && settings.UseBrowser)
                {
                    UnityEngine.Application.OpenURL(url);
                }
                else
                {
                    m_history.RemoveRange(m_current + 1, m_history.Count - m_current - 1);
                    m_history.Add(url);
                    m_current = m_history.Count - 1;
                }
            }
            IMSDKNative.Post(() => { if (OpenUrlEvent != null) OpenUrlEvent(result, 0); });
        }

        public void Close()
        {
            m_history.Clear();
            m_current = -1;
        }

        public void GoBack()
        {
            if (m_current > 0) m_current--;
        }

        public void Forward()
        {
            if (m_current + 1 < m_history.Count) m_current++;
        }

        public void Reload()
        {
        }

        public void GetTicket(WebViewGetTicketCallback callback)
        {
            IMSDKNative.Post(() => { if (callback != null) callback(ApolloResult.Failure, string.Empty); });
        }

        public void GetStatus(WebViewGetStatusCallback callback)
        {
            StatusInfo status = new StatusInfo();
            status.State = m_current >= 0 ? 1 : 0;
            status.Url = CurrentUrl;
            IMSDKNative.Post(() => { if (callback != null) callback(ApolloResult.Success, status); });
        }
    }
}
