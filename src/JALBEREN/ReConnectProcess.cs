/*
 * Runs reconnection as a state machine held in Status, moved on by outside calls, Messenger
 * callbacks and per-frame timers in Update. TouchNetworkError moves Normal to Judge, and if
 * TouchNetworkOk does not arrive within 3 seconds the connection is dropped and Status becomes
 * Disconnect. DoReConnect opens the UI and starts a run of attempts. Each attempt waits in
 * Connecting until a "NetStatusChanged" value of 2 moves it to WaitReLogin, and an "AfterLogin"
 * flag of 0 there ends with a success broadcast. Timeouts retry, and after three attempts a
 * message box lets the user start a new run or cancel with a failure broadcast. Separately, an
 * outage timed from a "NetStatusChanged" value of 8 that outlasts configMgr.MaxReconnectTime parks
 * the process in BackToLoginUI.
 */
using UnityEngine;

namespace JALBEREN
{
    public class ReConnectProcess : MonoBehaviour
    {
        public const string MsgReConnectSuccess = "ReConnectSuccess";
        public const string MsgReConnectFailed = "ReConnectFailed";

        /// <summary>
        /// Seconds that Judge may last without TouchNetworkOk before UpdateAtJudge drops the
        /// connection.
        /// </summary>
        const float TimeSustainError = 3.0f;
        /// <summary>
        /// TryReConnect raises the count before comparing, so the fourth call in a run goes to the
        /// user prompt instead of connecting.
        /// </summary>
        const int MaxReConnect = 3;					// until Max ,need user decide 
        /// <summary>
        /// UpdateAtConnecting multiplies this by the attempt number, so attempts 1, 2 and 3 time
        /// out after 7 s, 14 s and 21 s.
        /// </summary>
        const float TimeReConnWait = 7.0f;			// connect timeout
        /// <summary>
        /// A fixed wait, not scaled by attempt, counted from Status2Establish.
        /// </summary>
        const float TimeReloginWait = 4.0f;		// Relogin Server Wait

        /// <summary>
        /// Update acts only on Judge, Connecting, WaitReLogin and BackToLoginUI; in every other
        /// state the process waits for a call or callback.
        /// </summary>
        public enum RCStatus
        {
            Normal = 0,				// 0     normal use

            Judge,					// 1     judge Recive some message
            Disconnect,				// 2     Loss Connect

            NeedConnect,			// 3     if connect
            Connecting,				// 4     try connect to Server

            MaxConnectUserDecide,	// 5     until Max R_NumMax,need user decide 
            Establish,				// 6     try connect to Server

            WaitReLogin,			// 7     wait server relogin

            UserCancel,				// 8     When Get MSG_CONFIRM_CANCEL  ,dolike NetworkPerpare.ReturnTo_Login()
            LoginError,				// 9     relogin back error  ( ERROR_LOGIN ...)
            BackToLoginUI,			// 10    disconnect time was too long, 
        };

        private RCStatus Status = RCStatus.Normal;

        /// <summary>
        /// Shown by UIControl.SetUIContent with the attempt number; DoReConnect and both timeout
        /// handlers set it before the next attempt.
        /// </summary>
        private string LastReConnErrDesc = string.Empty;


        private float TimeJudgeCache = 0.0f;
        private float TimeConnectingCache = 0.0f;
        private int NowConnectCount = 0;
        private float TimeReloginCache = 0.0f;
        /// <summary>
        /// realtimeSinceStartup at which the outage began; 0 means no outage is being timed.
        /// </summary>
        private float mDisConnectTime = 0;
        private ReConnectUIControl UIControl = new ReConnectUIControl();

        /// <summary>
        /// Clears the state and the outage timestamp; counters and timers are left alone because
        /// each state zeroes its own when entered.
        /// </summary>
        public void Reset()
        {
            Status = RCStatus.Normal;
            mDisConnectTime = 0;
        }

        /// <summary>
        /// Only a pending Judge is cancelled; once the connection is dropped, a good network signal
        /// no longer changes the state.
        /// </summary>
        public void TouchNetworkOk()
        {
            if (Status == RCStatus.Normal)
                return;

            if (Status == RCStatus.Judge)
            {
                TimeJudgeCache = 0.0f;
                Status = RCStatus.Normal;
            }
        }

        /// <summary>
        /// The judge window starts only from Normal, so further errors during Judge do not restart
        /// it and the 3 seconds count from the first error.
        /// </summary>
        public void TouchNetworkError()
        {
            if (Status == RCStatus.Normal)
            {
                Status = RCStatus.Judge;
                TimeJudgeCache = 0.0f;
            }
            else if (Status == RCStatus.Judge)
            {

            }
        }

        private void DisConnectNet()
        {
            CoreEntry.NetConnect.DisConnect();
        }

        private void Status2Disconnect()
        {
            Status = RCStatus.Disconnect;
            DisConnectNet();
        }

        /// <summary>
        /// Zeroing the count makes the next TryReConnect attempt 1 and gives each run, whether
        /// started by DoReConnect or by the user's confirm, a fresh three attempts.
        /// </summary>
        private void Status2NeedConnect()
        {
            Status = RCStatus.NeedConnect;
            NowConnectCount = 0;
            TryReConnect();
        }

        /// <summary>
        /// Ends in WaitReLogin with the relogin timer at zero; Establish is set only in passing.
        /// </summary>
        private void Status2Establish()
        {
            Status = RCStatus.Establish;
            TimeReloginCache = 0.0f;
            Status = RCStatus.WaitReLogin;
        }

        private void ReConnSuccess()
        {
            Messenger.Broadcast<int>(ReConnectProcess.MsgReConnectSuccess, 0);
            Status = RCStatus.Normal;
            UIControl.CloseUI();
        }

        /// <summary>
        /// Each call counts one attempt and restarts the connect timer; with the count at 3, the
        /// next call makes it 4, which is above MaxReConnect, so the prompt opens and no connect
        /// call is made.
        /// </summary>
        private void TryReConnect()
        {
            // Set first so that UpdateAtConnecting times this attempt; ReachMaxReConnectCount
            // overrides it when the limit is passed.
            Status = RCStatus.Connecting;

            TimeConnectingCache = 0.0f;

            ++NowConnectCount;

            if (NowConnectCount > MaxReConnect)
            {
                ReachMaxReConnectCount();
                return;
            }

            UIControl.SetUIContent(NowConnectCount, LastReConnErrDesc);

            // Starts the attempt; its result comes back through NetStatusChangedCallback and
            // AfterLoginCallback.
            CoreEntry.NetConnect.ReLoginSuccess();
        }

        private void ResetStatus()
        {
            Status = RCStatus.Normal;
        }

        private void FailedReConnect()
        {
            Messenger.Broadcast<int>(ReConnectProcess.MsgReConnectFailed, 0);
            ResetStatus();
            UIControl.CloseUI();
        }

        // user decied , yes
        private void MaxReConn_Confirm(int id)
        {
            UIControl.ResumeUI();
            // Starting a new run resets the count, so the user gets another three attempts.
            Status2NeedConnect();
        }
        // user decied , No
        private void MaxReConn_Cancel(int id)
        {
            UIControl.ResumeUI();
            // UserCancel lasts only an instant, because FailedReConnect broadcasts and then sets
            // Normal.
            Status = RCStatus.UserCancel;
            FailedReConnect();
        }

        /// <summary>
        /// While Status is MaxConnectUserDecide, Update runs no timer, so nothing moves on until
        /// one of the message box callbacks fires.
        /// </summary>
        private void ReachMaxReConnectCount()
        {
            Status = RCStatus.MaxConnectUserDecide;

            MessageBox.Show(CoreEntry.dataMgr.GetString(11096), 0, this.MaxReConn_Confirm, this.MaxReConn_Cancel);

            Status = RCStatus.MaxConnectUserDecide;

            // Either callback calls ResumeUI before it goes on.
            UIControl.PauseUI();
        }

        #region MonoBehavior Messages

        void Awake()
        {
            // OnDestroy removes these same two handlers.
            Messenger.AddListener<int>("NetStatusChanged", this.NetStatusChangedCallback);
            Messenger.AddListener<int>("AfterLogin", this.AfterLoginCallback);
        }

        void OnDestroy()
        {
            Messenger.RemoveListener<int>("NetStatusChanged", this.NetStatusChangedCallback);
            Messenger.RemoveListener<int>("AfterLogin", this.AfterLoginCallback);
        }

        void Start()
        {

        }

        #endregion

        /// <summary>
        /// The old connection is dropped before the next attempt, and the new error text appears in
        /// that attempt's UI.
        /// </summary>
        private void ConnectingTimeOut()
        {
            LastReConnErrDesc = "Connect Server Timeout";

            DisConnectNet();
            TryReConnect();
        }

        private void WaitReloginTimeOut()
        {
            LastReConnErrDesc = "Wait Relogin Timeout";

            DisConnectNet();
            TryReConnect();
        }


        /// <summary>
        /// The outage check runs before the state dispatch. Once it sets BackToLoginUI, none of the
        /// later branches match, and every later frame returns at the top, so
        /// "LongTimeDisConnected" is broadcast only once.
        /// </summary>
        void Update()
        {
            if (Status == RCStatus.BackToLoginUI)
                return;


            // Uses unscaled real time, whereas the per-state timers use Time.deltaTime. For
            // example, with MaxReconnectTime 30 and an outage starting at 100, this fires at 130.
            if (mDisConnectTime > 0 && Time.realtimeSinceStartup - mDisConnectTime >= CoreEntry.configMgr.MaxReconnectTime)
            {
                Status = RCStatus.BackToLoginUI;
                DisConnectNet();
                UIControl.CloseUI();


                Messenger.Broadcast<float>("LongTimeDisConnected", 0);
            }

            if (Status == RCStatus.Judge)
            {
                UpdateAtJudge();
                return;
            }

            if (Status == RCStatus.Connecting)
            {
                UpdateAtConnecting();
                return;
            }

            if (Status == RCStatus.WaitReLogin)
            {
                UpdateAtWaitLogin();
                return;
            }

            if (Status == RCStatus.MaxConnectUserDecide)
                return;
        }

        private void UpdateAtWaitLogin()
        {
            TimeReloginCache += Time.deltaTime;
            if (TimeReloginCache > TimeReloginWait)
            {
                WaitReloginTimeOut();
            }
        }

        /// <summary>
        /// For example, attempt 3 times out once 21 seconds have built up.
        /// </summary>
        private void UpdateAtConnecting()
        {
            TimeConnectingCache += Time.deltaTime;

            if (TimeConnectingCache > (TimeReConnWait * NowConnectCount))
            {
                ConnectingTimeOut();
            }
        }

        private void UpdateAtJudge()
        {
            if (Status != RCStatus.Judge)
                return;

            TimeJudgeCache += Time.deltaTime;

            // The timer is zeroed so that a later Judge starts from nothing.
            if (TimeJudgeCache > TimeSustainError)
            {
                TimeJudgeCache = 0.0f;

                Status2Disconnect();
            }
        }

        /// <summary>
        /// Only value 2 while Connecting moves the state on. Value 2 in any state ends outage
        /// timing, and value 8 starts it only when none is running, so repeated 8s do not push the
        /// start time forward.
        /// </summary>
        private void NetStatusChangedCallback(int status)
        {
            // if connect , 
            if (status == 2)
            {
                LogAtUI.GetUILogInterface("ReConnectUI").AddUILogString("10. Status is  " + Status.ToString());
                if (Status == RCStatus.Connecting)
                    Status2Establish();

                mDisConnectTime = 0;
            }
            else if (status == 8 && mDisConnectTime <= 0)
            {
                mDisConnectTime = Time.realtimeSinceStartup;
            }
        }

        private void CallError(string str)
        {
            LOGHelper.LogError("@@@_#### Kai error at ReconnectPorcess : ", str);
        }

        /// <summary>
        /// Only WaitReLogin with flag 0 succeeds; a nonzero flag there leaves the state as it is,
        /// so the relogin timeout retries. Any other non-Normal state is logged as an error.
        /// </summary>
        private void AfterLoginCallback(int flag)
        {
            LOGHelper.Log("#### Kai ---- Rcv Login Ret: ", flag.ToString());
            LogAtUI.GetUILogInterface("ReConnectUI").AddUILogString("14. AfterLoginCallback : Status:" + Status + ", flag = " + flag);
            if (Status == RCStatus.Normal)
                return;

            if (Status == RCStatus.WaitReLogin)
            {
                if (flag == 0)
                {
                    ReConnSuccess();
                }
            }
            else
            {
                CallError("AfterLoginCallback Status = " + Status.ToString());
            }
        }

        /// <summary>
        /// Ignored in Connecting, WaitReLogin and the later states, so a call made during an
        /// attempt does not restart it; Flag only goes into the error text.
        /// </summary>
        public void DoReConnect(int Flag)
        {
            if (Status == RCStatus.Normal ||
                Status == RCStatus.Judge ||
                Status == RCStatus.Disconnect)//the status may  is disconnected
            {
                UIControl.OpenUI();

                LastReConnErrDesc = "Call Func " + Flag;
                Status2NeedConnect();
            }
        }
    }
}
