using System.Collections.Generic;
using ZennoNo;

namespace Moba
{
	/// <summary>
	/// One battle: its three teams, the params it was created with, its timer, its events, its
	/// mode and its pause state.
	/// </summary>
	public class Battle
	{
		public BattleTeam BlueTeam;
		public BattleTeam RedTeam;
		public BattleTeam WhiteTeam;
		public BattleCreationParams mCreationParams;
		public bool isGuideMode;
		public bool isMobaMode;
		public bool isPVEGameFinished;
		public bool isPaused;
		public bool isStarted;
		public bool isEnded;
		public float AccuTime;
		public uint startTime;
		public short headStart;
		public int frame;
		public BattleActor ownerControlledActor;
		public FateMode mFateMode;
		public BattlePlayer controlPlayer;
		public MeshFrame mMeshFrame = new MeshFrame();
		public BattleCreator Creator = new BattleCreator();
		private BattleSkillPtSystem m_skillPtSystem = new BattleSkillPtSystem();
		private BattlePropsSystem m_propsSystem = new BattlePropsSystem();
		private BattleActorEventDispatch m_actorEventDispatch = new BattleActorEventDispatch();
		private BattleEventTriggerMgr m_eventTriggerMgr = new BattleEventTriggerMgr();
		private BattleRecordSystem m_recordSystem = new BattleRecordSystem();
		private BattleEventReportSystem m_eventReportSystem = new BattleEventReportSystem();
		private BattleRatingPointSystem m_ratingPointSystem = new BattleRatingPointSystem();
		public List<killingAnnouncerInfo> killingAnnouncerInfos = new List<killingAnnouncerInfo>();

		public const string FastChatBubblePath = "moba/Prefabs/UI/GamePlay/FastChatBubble";
		public const float FastChatBubbleTime = 3f;

		public event System.Action<Battle, BattleActor> BaseDestroyed;
		public event System.Action<int> SurrenderResult;

		private readonly MapQuadTreeMgr m_mapQuadTreeMgr;
		private readonly BattleTimer m_battleTimer = new BattleTimer();
		private BattleResultEvaluator m_resultEvaluator = new BattleResultEvaluator();
		private int m_nextActorId = 1;

		public Battle()
		{
			RedTeam = new BattleTeam(this, BattleTeamType.TeamType_Red);
			BlueTeam = new BattleTeam(this, BattleTeamType.TeamType_Blue);
			WhiteTeam = new BattleTeam(this, BattleTeamType.TeamType_White);
			m_mapQuadTreeMgr = new MapQuadTreeMgr(this);
		}

		/// <summary>
		/// Builds the battle from its params: the red and the blue team get a hero for each entry
		/// of their heros, at its birth position, with its role's attributes at level 1.
		/// </summary>
		public void Create(BattleCreationParams creationParams)
		{
			mCreationParams = creationParams;
			CreateTeam(RedTeam, creationParams.redTeamStateParams);
			CreateTeam(BlueTeam, creationParams.blueTeamStateParams);
			ownerControlledActor = FindActor(JALBEREN.CoreEntry.gameContext.OwnerPlayerObjID);
		}

		private void CreateTeam(BattleTeam team, BattleTeamCreationParams teamParams)
		{
			if (teamParams.heros == null)
			{
				return;
			}
			for (int i = 0; i < teamParams.heroCount && i < teamParams.heros.Length; i++)
			{
				BattleHeroCreationParams heroParams = teamParams.heros[i];
				BattleHero hero = new BattleHero();
				hero.ActorType = (int)BattleActorType.BattleActorTypeHero;
				hero.skinId = (int)heroParams.skinId;
				hero.uniqId = heroParams.uniqId;
				hero.actorInfo.iRole = heroParams.roleId;
				hero.actorInfo.Transform.position = heroParams.birthPos;
				hero.actorInfo.RoleData = HeroData.CreateHero(heroParams.roleId, 1, 0, hero.actorInfo);
				AddActor(team, hero);
				CreateSceneObj(hero);
			}
		}

		/// <summary>
		/// Puts an actor in a team of this battle and gives it the next actor id when it has none;
		/// the battle server knows it by that id.
		/// </summary>
		public void AddActor(BattleTeam team, BattleActor actor)
		{
			if (actor.ActorId == 0)
			{
				actor.ActorId = m_nextActorId++;
			}
			else if (actor.ActorId >= m_nextActorId)
			{
				m_nextActorId = actor.ActorId + 1;
			}
			actor.behavior.objID = actor.ActorId;
			actor.OwnerBattle = this;
			actor.Team = team;
			team.Members.Add(actor);
		}

		/// <summary>
		/// Gives an actor its scene object: on the Character layer, with a box to be tapped and the
		/// ActorMovement that leads back to it.
		/// </summary>
		public void CreateSceneObj(BattleActor actor)
		{
			UnityEngine.GameObject go = new UnityEngine.GameObject("Actor_" + actor.ActorId);
			go.layer = UnityEngine.LayerMask.NameToLayer("Character");
			go.AddComponent<UnityEngine.BoxCollider>();
			ActorMovement movement = go.AddComponent<ActorMovement>();
			movement.actorInfo = actor.actorInfo;
			movement.actorEffect = new ActorEffect();
			movement.actorEffect.root = go.transform;
			actor.actorInfo.behavior.actorMovement = movement;
			actor.actorInfo.SetSceneObj(go);
			actor.actorInfo.headInfo = new HeadInfo();
			UnityEngine.GameObject bubblePrefab = UnityEngine.Resources.Load<UnityEngine.GameObject>(FastChatBubblePath);
			if (bubblePrefab != null)
			{
				UnityEngine.GameObject bubble = UnityEngine.Object.Instantiate(bubblePrefab) as UnityEngine.GameObject;
				bubble.transform.parent = go.transform;
				actor.actorInfo.headInfo.fastChatBubble = bubble.GetComponent<FastChatBubble>();
				actor.actorInfo.headInfo.fastChatBubble.Init();
			}
		}

		/// <summary>
		/// The server's start notice: the timer runs from here, head seconds ahead.
		/// </summary>
		public void StartBattle(uint serverTime, short head)
		{
			startTime = serverTime;
			headStart = head;
			isStarted = true;
			m_battleTimer.Start(head);
			m_battleTimer.SyncStartTime = serverTime;
		}

		/// <summary>
		/// One fixed frame of the battle: the clock moves on and the result evaluator looks at the
		/// state.
		/// </summary>
		public void FixedUpdate(float deltaTime)
		{
			if (isPaused || !isStarted)
			{
				return;
			}
			frame++;
			AccuTime += deltaTime;
			m_battleTimer.Tick(deltaTime);
			if (m_resultEvaluator != null)
			{
				m_resultEvaluator.OnFixedUpdate(frame);
			}
		}

		public void SetResultEvaluator(BattleResultEvaluator evaluator)
		{
			if (m_resultEvaluator != null)
			{
				m_resultEvaluator.OnDeInit();
			}
			m_resultEvaluator = evaluator;
			if (evaluator != null)
			{
				evaluator.OnInit(this);
			}
		}

		public BattleResultEvaluator GetResultEvaluator()
		{
			return m_resultEvaluator;
		}

		public BattleSkillPtSystem GetBattleSkillPtSystem()
		{
			return m_skillPtSystem;
		}

		public BattlePropsSystem GetBattlePropsSystem()
		{
			return m_propsSystem;
		}

		public BattleActorEventDispatch GetBattleActorEventDispatch()
		{
			return m_actorEventDispatch;
		}

		public BattleEventTriggerMgr GetBattleEventTriggerMgr()
		{
			return m_eventTriggerMgr;
		}

		public BattleRecordSystem BattleRecordSystem()
		{
			return m_recordSystem;
		}

		public BattleEventReportSystem GetBattleEventReportSystem()
		{
			return m_eventReportSystem;
		}

		public BattleRatingPointSystem GetBattleRatingPointSystem()
		{
			return m_ratingPointSystem;
		}

		public void AddKillingAnnouncerInfo(BattleActor killer, BattleActor victim, killingAnnouncerInfo info, int index)
		{
			killingAnnouncerInfos.Add(info);
		}

		public BattleTimer GetBattleTimer()
		{
			return m_battleTimer;
		}

		public MapQuadTreeMgr GetMapQuadTreeMgr()
		{
			return m_mapQuadTreeMgr;
		}

		public void OnBaseDestroyed(BattleActor baseActor)
		{
			if (BaseDestroyed != null)
			{
				BaseDestroyed(this, baseActor);
			}
		}

		public void OnSurrender(int teamID)
		{
			if (SurrenderResult != null)
			{
				SurrenderResult(teamID);
			}
		}

		public BattleTeam GetBattleTeam(BattleTeamType teamType)
		{
			switch (teamType)
			{
				case BattleTeamType.TeamType_Red:
					return RedTeam;
				case BattleTeamType.TeamType_Blue:
					return BlueTeam;
				case BattleTeamType.TeamType_White:
					return WhiteTeam;
			}
			return null;
		}

		/// <summary>
		/// Red and blue face each other; the white (neutral) team has no opposite.
		/// </summary>
		public BattleTeam GetOppositeTeam(BattleTeam team)
		{
			if (team == RedTeam)
			{
				return BlueTeam;
			}
			if (team == BlueTeam)
			{
				return RedTeam;
			}
			return null;
		}

		public BattleTeam GetActorTeam(ActorInfo actorInfo)
		{
			if (RedTeam.IsActorInTeam(actorInfo))
			{
				return RedTeam;
			}
			if (BlueTeam.IsActorInTeam(actorInfo))
			{
				return BlueTeam;
			}
			if (WhiteTeam.IsActorInTeam(actorInfo))
			{
				return WhiteTeam;
			}
			return null;
		}

		public BattleActor FindActor(int actorId)
		{
			BattleTeam[] teams = { RedTeam, BlueTeam, WhiteTeam };
			for (int t = 0; t < teams.Length; t++)
			{
				for (int i = 0; i < teams[t].Members.Count; i++)
				{
					if (teams[t].Members[i].ActorId == actorId)
					{
						return teams[t].Members[i];
					}
				}
			}
			return null;
		}

		public bool IsGuideMode()
		{
			return isGuideMode;
		}

		public bool IsPVEGameFinished()
		{
			return isPVEGameFinished;
		}

		public bool IsMobaMode()
		{
			return isMobaMode;
		}

		/// <summary>
		/// Hands the player's control to another of the heroes it leads.
		/// </summary>
		public void ChangeRole(int index)
		{
			if (controlPlayer == null || index < 0 || index >= controlPlayer.actorList.Count)
			{
				return;
			}
			controlPlayer.ControlRoleIndex = index;
			ownerControlledActor = controlPlayer.actorList[index];
		}

		public void OnBattlePause(bool pause, float reverseTime)
		{
			isPaused = pause;
		}

		// The battle's statistics changed: the screens showing them refresh.
		public void OnStatices()
		{
			Messenger.Broadcast("UI_BattleStaticesUpdate");
		}

		// Role ids: heroes below 10000; creatures (monsters, summons, traps, clones, copies) from
		// 10000 in blocks of ten thousand and five thousand; magic fields from 1000000.
		public static bool IsHero(int id)
		{
			return id > 0 && id < 10000;
		}

		public static bool IsMonster(int id)
		{
			return id >= 10000 && id < 50000;
		}

		public static bool IsSyncSummon(int id)
		{
			return id >= 50000 && id < 60000;
		}

		public static bool IsTrap(int id)
		{
			return id >= 60000 && id < 70000;
		}

		public static bool IsMagicField(int id)
		{
			return id >= 1000000 && id < 1100000;
		}

		public static bool IsClone(int id)
		{
			return id >= 80000 && id < 85000;
		}

		public static bool IsCopy(int id)
		{
			return id >= 85000 && id < 90000;
		}

		public static bool InCreatureDesc(int id)
		{
			return id >= 10000 && id < 90000;
		}

		// Capability slots: 10-40 the hero's own skills, 50 hidden, 60-70 common (summoner)
		// skills, 80 and up the props' skills.
		public static bool IsNormalSkill(int capIndex)
		{
			return capIndex >= 10 && capIndex < 50;
		}

		public static bool IsHideSkill(int capIndex)
		{
			return capIndex >= 50 && capIndex < 60;
		}

		public static bool IsCommSkill(int capIndex)
		{
			return capIndex >= 60 && capIndex < 80;
		}

		public static bool IsPropsSkill(int capIndex)
		{
			return capIndex >= 80;
		}
	}
}
