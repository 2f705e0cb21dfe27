using Moba.Skill;

namespace Moba
{
	/// <summary>
	/// Runs the current battle and its skill flows.
	/// </summary>
	public class BattleDriver
	{
		public static BattleDriver Instance = new BattleDriver();

		public Battle CurrentBattle;

		public SkillFlowMgr skillFlowMgr = new SkillFlowMgr();

		public BattleDriver()
		{
			Messenger.AddListener<ulong>("Event_CSMatchStartNotify", OnMatchStart);
			Messenger.AddListener<BattleActor, BattleActor, int, int>("AddPlayerSignal", OnPlayerSignal);
		}

		/// <summary>
		/// A player's signal shows in the bubble over the sender's head for a while.
		/// </summary>
		private void OnPlayerSignal(BattleActor from, BattleActor to, int signalType, int targetId)
		{
			if (from != null && from.actorInfo.headInfo != null && from.actorInfo.headInfo.fastChatBubble != null)
			{
				from.actorInfo.headInfo.fastChatBubble.Show(signalType, Battle.FastChatBubbleTime);
			}
		}

		/// <summary>
		/// At the match start a battle that is not built yet is built from the room's two teams,
		/// so the start notice that follows starts it.
		/// </summary>
		private void OnMatchStart(ulong syncTime)
		{
			JALBEREN.GameContext context = JALBEREN.CoreEntry.gameContext;
			if (CurrentBattle != null || context == null || context.myTeam == null || context.enemyTeam == null)
			{
				return;
			}
			BattleTeamType myType = context.battleTeamType;
			BattleTeamType enemyType = myType == BattleTeamType.TeamType_Red ? BattleTeamType.TeamType_Blue : BattleTeamType.TeamType_Red;
			BattleCreationParams creationParams = new BattleCreationParams();
			BattleTeamCreationParams mine = TeamParams(myType, context.myTeam);
			BattleTeamCreationParams enemy = TeamParams(enemyType, context.enemyTeam);
			creationParams.redTeamStateParams = myType == BattleTeamType.TeamType_Red ? mine : enemy;
			creationParams.blueTeamStateParams = myType == BattleTeamType.TeamType_Red ? enemy : mine;
			// Actor ids follow creation order, red first; the local player's hero is the one it controls.
			context.OwnerPlayerObjID = 0;
			BattleTeamCreationParams[] order = { creationParams.redTeamStateParams, creationParams.blueTeamStateParams };
			int actorId = 0;
			for (int t = 0; t < order.Length; t++)
			{
				for (int i = 0; i < order[t].heroCount; i++)
				{
					actorId++;
					if (order[t].heros[i].uniqId == context.mGameRole.PlayerId)
					{
						context.OwnerPlayerObjID = actorId;
					}
				}
			}
			Battle battle = CreateBattle(creationParams);
			if (battle.ownerControlledActor != null)
			{
				battle.ownerControlledActor.behavior.mCmdExecute = new PvpMyActorExecute();
			}
			ActorContainerImp container = ActorContainerImp.Create();
			BattleTeam[] teams = { battle.RedTeam, battle.BlueTeam };
			for (int t = 0; t < teams.Length; t++)
			{
				for (int i = 0; i < teams[t].Members.Count; i++)
				{
					container.AddActor(teams[t].Members[i]);
				}
			}
		}

		// The heroes of one team stand in a row at their side's base: red at -z, blue at +z.
		private static BattleTeamCreationParams TeamParams(BattleTeamType type, MOBAProtocol.CSTeam team)
		{
			BattleTeamCreationParams p = new BattleTeamCreationParams();
			p.teamType = type;
			p.heroCount = team.bPlayerNum;
			p.heros = new BattleHeroCreationParams[team.bPlayerNum];
			int z = type == BattleTeamType.TeamType_Red ? -100000 : 100000;
			for (int i = 0; i < team.bPlayerNum; i++)
			{
				p.heros[i].uniqId = team.astPlayerList[i].ullRoleID;
				p.heros[i].roleId = team.astPlayerList[i].iHeroID;
				p.heros[i].skinId = team.astPlayerList[i].dwSkinID;
				p.heros[i].birthPos = new ZennoNo.LogicVector3((i - team.bPlayerNum / 2) * 20000, 0, z);
			}
			return p;
		}

		/// <summary>
		/// Creates the battle from its params and makes it the current one; the indicators are
		/// loaded over the next frames.
		/// </summary>
		public Battle CreateBattle(BattleCreationParams creationParams)
		{
			Battle battle = new Battle();
			CurrentBattle = battle;
			if (BattleCamera.Instance == null)
			{
				UnityEngine.GameObject cameraObj = new UnityEngine.GameObject("BattleCamera");
				cameraObj.tag = "MainCamera";
				cameraObj.AddComponent<UnityEngine.Camera>();
				cameraObj.AddComponent<BattleCamera>();
				Messenger.Broadcast("MainCameraChanged");
			}
			battle.Create(creationParams);
			battle.SetResultEvaluator(NewResultEvaluator());
			if (JALBEREN.CoreEntry.instance != null)
			{
				JALBEREN.CoreEntry.instance.StartCoroutine(BattleIndicator.PreLoadIndicator());
			}
			return battle;
		}

		// Matches against bots and PVP matches decide their end from the battle; spectated ones wait
		// for the server's verdict; the async arena has its own; other battles the plain one.
		private static BattleResultEvaluator NewResultEvaluator()
		{
			switch (MobaGameType.gameType)
			{
				case GameType.GameType_PVC:
				case GameType.PVP:
					return new BattlePvcMobaResultEvaluator();
				case GameType.OB:
					return new BattleOBMobaResultEvaluator();
				case GameType.AsyncArena:
					return new BattleAsyncArenaResultEvaluator();
			}
			return new BattleResultEvaluator();
		}

		/// <summary>
		/// One fixed frame: the battle moves on and the halos follow the player's selection.
		/// </summary>
		public void FixedUpdate(float deltaTime)
		{
			if (CurrentBattle == null)
			{
				return;
			}
			// A battle whose end notice has been applied is done: the next match builds a new one.
			if (CurrentBattle.isEnded)
			{
				DestroyBattle();
				return;
			}
			CurrentBattle.FixedUpdate(deltaTime);
			BattleIndicator.UpdateHalo();
		}

		public void DestroyBattle()
		{
			if (CurrentBattle != null)
			{
				CurrentBattle.SetResultEvaluator(null);
				BattleTeam[] teams = { CurrentBattle.RedTeam, CurrentBattle.BlueTeam, CurrentBattle.WhiteTeam };
				for (int t = 0; t < teams.Length; t++)
				{
					for (int i = 0; i < teams[t].Members.Count; i++)
					{
						teams[t].Members[i].IsInvalid = true;
						if (teams[t].Members[i].actorInfo.sceneObj != null)
						{
							UnityEngine.Object.Destroy(teams[t].Members[i].actorInfo.sceneObj);
						}
					}
				}
			}
			CurrentBattle = null;
			skillFlowMgr.ClearFlows();
			ActorContainerImp.Destroy();
			if (BattleCamera.Instance != null)
			{
				BattleCamera battleCamera = BattleCamera.Instance;
				BattleCamera.Instance = null;
				UnityEngine.Object.Destroy(battleCamera.gameObject);
			}
		}
	}
}
