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
		public static bool AllFunctionOpen = false;
		public static bool g_isDebugConfig = false;

		void Awake()
		{
			instance = this;
			dataMgr = new GameDataMgr();
			gameContext = new GameContext();
			resourceMgr = new ResourceMgr();
			gameObject.AddComponent<AppMgr>();
			gameObject.AddComponent<ResMgr>();
			ResProxy.Res.Init();
			gameObject.AddComponent<NetResMgrImp>();
		}

		void Update()
		{
			Motor.DefaultMotor.drive();
		}

		void FixedUpdate()
		{
			Moba.BattleDriver.Instance.FixedUpdate(Time.deltaTime);
		}
	}
}
