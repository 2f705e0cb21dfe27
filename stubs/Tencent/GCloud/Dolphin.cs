// Stand-in for the GCloud update service (Dolphin). Started for a program or a resource update, it
// asks the update server at the configured address ("GET /dolphin/version?channel=..&type=..") for
// the latest versions, JSON {"appVersion":..,"resVersion":..}, compares them with the current ones
// and reports through the game's callback: no update (version info, then success), or a new version
// that is taken on Continue. It is pumped by DriveUpdateService.
using System;
using LitJson;
using VERSIONSTAGE = IIPSMobile.IIPSMobileVersionCallBack.VERSIONSTAGE;

namespace GCloud.Dolphin
{
    public enum UpdateInitType
    {
        UpdateInitType_OnlyProgram = 0,
        UpdateInitType_OnlySource = 1,
    }

    public enum StringInitType
    {
        English = 0,
        Chinese = 1,
    }

    public enum MessageBoxType
    {
        MessageBoxType_Normal = 0,
        MessageBoxType_Retry = 1,
    }

    public class UpdateInitInfo
    {
        public UpdateInitType updateInitType;
        public uint updateChannelId;
        public string gameUpdateUrl;
        public bool grayUpdate;
        public string userId;
    }

    public class NewVersionInfo
    {
        public bool isAppUpdating;
        public bool isNeedUpdating;
        public string versionStr;
        public ulong needDownloadSize;
    }

    public interface DolphinCallBackInterface
    {
        void OnNoticeNewVersionInfo(NewVersionInfo info);
        void OnUpdateProgressInfo(string msg, uint nowSize, uint totalSize, bool isDownloading);
        void OnUpdateMessageBoxInfo(string msg, MessageBoxType msgBoxType, bool isError, uint errorCode);
        void OnNoticeInstallApk(string apkPath);
        void OnNoticeUpdateSuccess();
        void OnNoticeChangeSourceVersion(string newVersionStr);
        void OnNoticeFirstExtractSuccess();
    }

    public interface DolphinDateInterface
    {
        string GetUpdateTempPath();
        string GetUpdateSourceSavePath();
        string GetUpdateApolloPath();
        string GetUserDateString();
        string GetCurrentSourceVersion();
        string GetCurrentProgramVersion();
    }

    public interface DolphinMgrInterface
    {
        bool InitUpdateMgr(UpdateInitInfo info, bool firstExtract, StringInitType language);
        bool StartUpdateService();
        void DriveUpdateService();
        void StopUpdateService();
        void Continue();
        VERSIONSTAGE GetTracingVerionStage();
    }

    public class DolphinFactory
    {
        public DolphinMgrInterface CreateDolphinMgr(DolphinCallBackInterface callback, DolphinDateInterface date)
        {
            return new DolphinMgr(callback, date);
        }
    }

    public class DolphinMgr : DolphinMgrInterface
    {
        private readonly DolphinCallBackInterface m_callback;
        private readonly DolphinDateInterface m_date;
        private UpdateInitInfo m_info;
        private HttpQuery m_query;
        private bool m_running;
        private string m_newVersion;
        private VERSIONSTAGE m_stage = VERSIONSTAGE.VS_Start;

        public DolphinMgr(DolphinCallBackInterface callback, DolphinDateInterface date)
        {
            m_callback = callback;
            m_date = date;
        }

        private bool IsProgram { get { return m_info.updateInitType == UpdateInitType.UpdateInitType_OnlyProgram; } }

        private string CurrentVersion { get { return IsProgram ? m_date.GetCurrentProgramVersion() : m_date.GetCurrentSourceVersion(); } }

        /// <summary>
        /// The firstExtract and language arguments are ignored here, so OnNoticeFirstExtractSuccess
        /// is never called, whereas the real update service extracts the packaged resources on a
        /// first run when asked.
        /// </summary>
        public bool InitUpdateMgr(UpdateInitInfo info, bool firstExtract, StringInitType language)
        {
            m_info = info;
            return info != null;
        }

        public bool StartUpdateService()
        {
            if (m_info == null || string.IsNullOrEmpty(m_info.gameUpdateUrl))
            {
                return false;
            }
            m_running = true;
            m_stage = VERSIONSTAGE.VS_Start;
            return true;
        }

        public void DriveUpdateService()
        {
            if (!m_running)
            {
                return;
            }
            if (m_stage == VERSIONSTAGE.VS_Start)
            {
                m_query = new HttpQuery(m_info.gameUpdateUrl, "/dolphin/version?channel=" + m_info.updateChannelId
                    + "&type=" + (IsProgram ? "program" : "source")
                    + "&gray=" + (m_info.grayUpdate ? 1 : 0)
                    + "&user=" + Uri.EscapeDataString(m_info.userId ?? string.Empty));
                m_stage = VERSIONSTAGE.VS_CheckVersion;
            }
            else if (m_stage == VERSIONSTAGE.VS_CheckVersion && m_query.IsDone)
            {
                HttpQuery query = m_query;
                m_query = null;
                string latest = null;
                if (!query.Failed)
                {
                    try
                    {
                        JsonData json = JsonMapper.ToObject(query.Text);
                        string key = IsProgram ? "appVersion" : "resVersion";
                        latest = json.ContainsKey(key) ? json[key].ToString() : null;
                    }
                    catch (Exception)
                    {
                        latest = null;
                    }
                }
                if (latest == null)
                {
                    m_stage = VERSIONSTAGE.VS_Fail;
                    m_running = false;
                    m_callback.OnUpdateMessageBoxInfo("update server unreachable: " + (query.Error ?? "bad reply"), MessageBoxType.MessageBoxType_Retry, true, 1);
                    return;
                }

                // The needDownloadSize field is left at 0 here, while the real service reports how
                // much the update needs to download.
                NewVersionInfo info = new NewVersionInfo();
                info.isAppUpdating = IsProgram;
                info.isNeedUpdating = CompareVersion(latest, CurrentVersion) > 0;
                info.versionStr = info.isNeedUpdating ? latest : CurrentVersion;
                m_callback.OnNoticeNewVersionInfo(info);
                if (info.isNeedUpdating)
                {
                    m_newVersion = latest;
                    m_stage = VERSIONSTAGE.VS_WaitContinue;
                }
                else
                {
                    m_stage = VERSIONSTAGE.VS_Success;
                    m_running = false;
                    m_callback.OnNoticeUpdateSuccess();
                }
            }
        }

        // Takes the new version the game was told of.
        public void Continue()
        {
            if (m_stage != VERSIONSTAGE.VS_WaitContinue)
            {
                return;
            }
            // Nothing is downloaded here, and no OnUpdateProgressInfo call comes, so the new
            // version is reported as taken at once; the real service downloads it first and
            // reports progress along the way.
            m_stage = VERSIONSTAGE.VS_Success;
            m_running = false;
            if (IsProgram)
            {
                m_callback.OnNoticeInstallApk(m_date.GetUpdateSourceSavePath() + "/" + m_newVersion + ".apk");
            }
            else
            {
                m_callback.OnNoticeChangeSourceVersion(m_newVersion);
                m_callback.OnNoticeUpdateSuccess();
            }
        }

        public void StopUpdateService()
        {
            m_running = false;
            m_query = null;
        }

        public VERSIONSTAGE GetTracingVerionStage()
        {
            return m_stage;
        }

        // Dotted versions compare part by part as numbers: 1.10.0.0 is newer than 1.9.0.0.
        public static int CompareVersion(string a, string b)
        {
            string[] pa = (a ?? string.Empty).Split('.');
            string[] pb = (b ?? string.Empty).Split('.');
            for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
            {
                long va = 0, vb = 0;
                if (i < pa.Length) long.TryParse(pa[i], out va);
                if (i < pb.Length) long.TryParse(pb[i], out vb);
                if (va != vb) return va > vb ? 1 : -1;
            }
            return 0;
        }
    }
}
