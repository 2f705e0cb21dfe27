// Stand-in for the engine's WWW download: file:// URLs are read from disk, http(s):// URLs are
// fetched in the background; a coroutine that yields it resumes once it is done.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        private readonly Task<byte[]> m_task;

        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string path = Uri.UnescapeDataString(url.Substring(7));
                m_task = System.IO.File.Exists(path) ? Task.FromResult(System.IO.File.ReadAllBytes(path))
                    : Task.FromException<byte[]>(new System.IO.FileNotFoundException("Couldn't open file " + path));
            }
            else
            {
                m_task = s_client.GetByteArrayAsync(url);
            }
        }

        public string url { get; private set; }

        public bool isDone { get { return m_task.IsCompleted; } }

        public override bool keepWaiting { get { return !isDone; } }

        public float progress { get { return isDone ? 1f : 0f; } }

        public string error
        {
            get
            {
                if (!isDone || m_task.IsCompletedSuccessfully) return null;
                return m_task.Exception != null ? m_task.Exception.GetBaseException().Message : "timeout";
            }
        }

        public byte[] bytes { get { return isDone && m_task.IsCompletedSuccessfully ? m_task.Result : new byte[0]; } }

        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

        // No image decoder here: a texture of the downloaded image's size is not known, so it is empty.
        public Texture2D texture { get { return new Texture2D(0, 0); } }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }

        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s); }

        public void Dispose() { }
    }
}
