// Stand-in for the engine's WWW: file:// URLs are read at once, http(s):// URLs are fetched in the
// background; a coroutine that yields it waits until isDone. Response header names are upper case,
// as the engine gives them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient s_http = new HttpClient();
        private volatile bool m_done;
        private byte[] m_bytes = new byte[0];
        private string m_error;
        private Dictionary<string, string> m_headers = new Dictionary<string, string>();

        public WWW(string url)
        {
            this.url = url;
            if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string path = url.Substring("file://".Length);
                if (File.Exists(path)) m_bytes = File.ReadAllBytes(path);
                else m_error = "Couldn't open file " + path;
                m_done = true;
            }
            else if (url != null && (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
            {
                Task.Run(() => Fetch(url));
            }
            else
            {
                m_error = "<url> malformed";
                m_done = true;
            }
        }

        private async Task Fetch(string address)
        {
            try
            {
                using (HttpResponseMessage response = await s_http.GetAsync(address))
                {
                    Dictionary<string, string> headers = new Dictionary<string, string>();
                    foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers) headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    foreach (KeyValuePair<string, IEnumerable<string>> h in response.Content.Headers) headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    headers["STATUS"] = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    m_headers = headers;
                    m_bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            m_done = true;
        }

        public string url { get; private set; }
        public bool isDone { get { return m_done; } }
        public string error { get { return m_done ? m_error : null; } }
        public byte[] bytes { get { return m_done ? m_bytes : new byte[0]; } }
        public string text { get { return m_done ? new TextAsset(m_bytes).text : string.Empty; } }
        public Dictionary<string, string> responseHeaders { get { return m_done ? m_headers : new Dictionary<string, string>(); } }
        public override bool keepWaiting { get { return !m_done; } }

        // A new texture on each read, as the engine gives; null when the bytes are no PNG or JPEG.
        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(2, 2);
                return bytes.Length > 0 && tex.LoadImage(bytes) ? tex : null;
            }
        }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s); }

        public void Dispose() { }
    }
}
