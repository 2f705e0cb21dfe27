// Stand-in for the vendor's IIPS data manager and downloader: a download fetches an http(s) or
// file:// URL in the background into a local file; PollCallBack reports finished tasks to the
// callback on the caller's thread, as the SDK does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace IIPSMobile
{
    public interface IIPSMobileDownloadCallbackInterface
    {
        void OnDownloadSuccess(uint taskId);
        void OnDownloadError(uint taskId, uint errorCode);
        void OnDownloadProgress(uint taskId, DataDownloader.DownloadInfo info);
    }

    public interface IIPSMobileDownloaderInterface
    {
        bool Init(IIPSMobileDownloadCallbackInterface callback);
        bool DownloadLocalData(string url, string localPath, uint priority, ref uint taskId, bool resume);
        bool CancelDownload(uint taskId);
    }

    public interface IIPSMobileDataMgrInterface
    {
        IIPSMobileDownloaderInterface GetDataDownloader(bool openProgressCallback);
        bool PollCallBack();
    }

    public class IIPSMobileData
    {
        public IIPSMobileDataMgrInterface CreateDataMgr(string config)
        {
            return new DataMgr();
        }

        private class DataMgr : IIPSMobileDataMgrInterface
        {
            private DataDownloader m_downloader;

            public IIPSMobileDownloaderInterface GetDataDownloader(bool openProgressCallback)
            {
                if (m_downloader == null) m_downloader = new DataDownloader(openProgressCallback);
                return m_downloader;
            }

            public bool PollCallBack()
            {
                if (m_downloader != null) m_downloader.Poll();
                return true;
            }
        }
    }

    public class DataDownloader : IIPSMobileDownloaderInterface
    {
        public const uint ErrorNetwork = 1;
        public const uint ErrorFile = 2;

        public class DownloadInfo
        {
            public ulong downloadSize;
            public ulong needDownloadSize;
            public ulong fileSize;
        }

        private static readonly HttpClient s_http = new HttpClient();
        private readonly bool m_progress;
        private IIPSMobileDownloadCallbackInterface m_callback;
        private uint m_nextTaskId;
        private readonly Dictionary<uint, Task<uint>> m_tasks = new Dictionary<uint, Task<uint>>();

        public DataDownloader(bool openProgressCallback) { m_progress = openProgressCallback; }

        public bool Init(IIPSMobileDownloadCallbackInterface callback)
        {
            m_callback = callback;
            return true;
        }

        public bool DownloadLocalData(string url, string localPath, uint priority, ref uint taskId, bool resume)
        {
            taskId = ++m_nextTaskId;
            if (m_callback == null || string.IsNullOrEmpty(url) || string.IsNullOrEmpty(localPath)) return false;
            lock (m_tasks) m_tasks[taskId] = Task.Run(() => Fetch(url, localPath));
            return true;
        }

        private static async Task<uint> Fetch(string url, string localPath)
        {
            byte[] data;
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) data = File.ReadAllBytes(url.Substring(7));
                else data = await s_http.GetByteArrayAsync(url);
            }
            catch (Exception)
            {
                return ErrorNetwork;
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(localPath));
                File.WriteAllBytes(localPath, data);
            }
            catch (Exception)
            {
                return ErrorFile;
            }
            return 0;
        }

        public bool CancelDownload(uint taskId)
        {
            lock (m_tasks) return m_tasks.Remove(taskId);
        }

        internal void Poll()
        {
            List<KeyValuePair<uint, Task<uint>>> done = new List<KeyValuePair<uint, Task<uint>>>();
            lock (m_tasks)
            {
                foreach (KeyValuePair<uint, Task<uint>> t in m_tasks)
                    if (t.Value.IsCompleted) done.Add(t);
                foreach (KeyValuePair<uint, Task<uint>> t in done) m_tasks.Remove(t.Key);
            }
            foreach (KeyValuePair<uint, Task<uint>> t in done)
            {
                uint error = t.Value.Result;
                if (error != 0)
                {
                    m_callback.OnDownloadError(t.Key, error);
                    continue;
                }
                if (m_progress) m_callback.OnDownloadProgress(t.Key, new DownloadInfo());
                m_callback.OnDownloadSuccess(t.Key);
            }
        }
    }
}
