/*
 * Sets up the game's managers once in Awake and forwards per-frame work to them. Awake fills the
 * static fields that other code reads through CoreEntry, adds the manager components to this
 * object and runs the managers' Init calls. Update and FixedUpdate then drive the Motor,
 * NetConnect and BattleDriver.
 */
using UnityEngine;

namespace JALBEREN
{
	/// <summary>
	/// The game's root object: creates the managers the rest of the code reaches through it and
	/// adds the manager behaviours to its own object.
	/// </summary>
	public class CoreEntry : MonoBehaviour
	{
		public static CoreEntry instance;
		public static GameDataMgr dataMgr;
		public static GameContext gameContext;
		public static ResourceMgr resourceMgr;
		public static UIManager uiMgr;
		public static ConfigMgr configMgr;
		public static MemoryServerMgr memoryServerMgr;
		public static VoiceManager voiceManager;
		public static bool AllFunctionOpen = false;
		public static bool g_isDebugConfig = false;
		public static TransActionMgr transActionMgr;
		public static NetConnect NetConnect;
		public static BuyMgr buyMgr;
		public static Moba.MallMsgProcess mallMsgProcess;
		public static BGMMgr bgmMgr;
		public EGameType gameType = EGameType.NormalType;
		public bool isReplaying;

		void Awake()
		{
			instance = this;
			dataMgr = new GameDataMgr();
			gameContext = new GameContext();
			resourceMgr = new ResourceMgr();
			// configMgr and memoryServerMgr must exist before NetConnect.Init, which reads the
			// server id from one and writes the login world id into the other.
			configMgr = new ConfigMgr();
			memoryServerMgr = new MemoryServerMgr();
			bgmMgr = new BGMMgr();
			gameObject.AddComponent<AppMgr>();
			uiMgr = gameObject.AddComponent<UIManager>();
			gameObject.AddComponent<ResMgr>();
			ResProxy.Res.Init();
			gameObject.AddComponent<NetResMgrImp>();
			gameObject.AddComponent<UIEffectManager>();
			gameObject.AddComponent<FadeoutManager>();
			gameObject.AddComponent<ResPoolForNc>();
			transActionMgr = new TransActionMgr();
			// NetConnect finds ReConnectProcess and ServerErrorCodeProcess on this object through
			// instance.GetComponent.
			gameObject.AddComponent<ReConnectProcess>();
			gameObject.AddComponent<ServerErrorCodeProcess>();
			buyMgr = new BuyMgr();
			buyMgr.Init();
			NetConnect = new NetConnect();
			NetConnect.Init();
			mallMsgProcess = new Moba.MallMsgProcess();
			mallMsgProcess.Init();
			gameContext.ActivityInfo.Init();
			gameContext.RedDotDataCache.Init();
			DataCenter.MailBoxDataCache.Init();
			gameObject.AddComponent<ApolloMgr>();
			voiceManager = gameObject.AddComponent<VoiceManager>();
			VoiceMsgProcess.Init();
			gameContext.NameSetMgr.Init();
			gameContext.PVPMatchRecordMgr.Init();
			gameContext.LeagueDataCache.Init();
			gameContext.LeagueChatMgr.Init();
			gameContext.SysGuider.Init();
			Moba.BattleGuideMgr.Inst = new Moba.BattleGuideMgr();
			// The handler is subscribed last, so log messages raised by the setup above do not
			// reach OnLogMessage.
			Application.logMessageReceived += OnLogMessage;
		}

		// An exception the game did not catch is shown on the exception screen.
		private void OnLogMessage(string condition, string stackTrace, LogType type)
		{
			if (type == LogType.Exception)
			{
				ExceptionShowUI.Show(condition, stackTrace);
			}
		}

		public bool IsReplaying()
		{
			return isReplaying;
		}

		void Update()
		{
			// The motor is driven before the network is polled each frame.
			Motor.DefaultMotor.drive();
			NetConnect.Update();
		}

		void FixedUpdate()
		{
			// Inside FixedUpdate, Unity's Time.deltaTime returns the fixed time step.
			Moba.BattleDriver.Instance.FixedUpdate(Time.deltaTime);
		}
	}
}
