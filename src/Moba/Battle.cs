using System.Collections.Generic;

namespace Moba
{
	/// <summary>
	/// One battle: its three teams, its mode and its pause state.
	/// </summary>
	public class Battle
	{
		public BattleTeam BlueTeam;
		public BattleTeam RedTeam;
		public BattleTeam WhiteTeam;
		public bool isGuideMode;
		public bool isMobaMode;
		public bool isPVEGameFinished;
		public bool isPaused;
		public BattleActor ownerControlledActor;
		public bool isEnded;
		public bool isStarted;
		public uint startTime;
		public short headStart;
		public MeshFrame mMeshFrame = new MeshFrame();
		public BattleCreator Creator = new BattleCreator();
		private BattleResultEvaluator m_resultEvaluator = new BattleResultEvaluator();
		private BattleSkillPtSystem m_skillPtSystem = new BattleSkillPtSystem();
		private BattlePropsSystem m_propsSystem = new BattlePropsSystem();
		private BattleActorEventDispatch m_actorEventDispatch = new BattleActorEventDispatch();
		private BattleEventTriggerMgr m_eventTriggerMgr = new BattleEventTriggerMgr();
		private BattleRecordSystem m_recordSystem = new BattleRecordSystem();
		private BattleRatingPointSystem m_ratingPointSystem = new BattleRatingPointSystem();
		public List<killingAnnouncerInfo> killingAnnouncerInfos = new List<killingAnnouncerInfo>();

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

		public void StartBattle(uint serverTime, short head)
		{
			isStarted = true;
			startTime = serverTime;
			headStart = head;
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

		public BattleRatingPointSystem GetBattleRatingPointSystem()
		{
			return m_ratingPointSystem;
		}

		public void AddKillingAnnouncerInfo(BattleActor killer, BattleActor victim, killingAnnouncerInfo info, int index)
		{
			killingAnnouncerInfos.Add(info);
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
	}
}
