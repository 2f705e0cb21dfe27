using System.Collections.Generic;
using UnityEngine;
using ZennoNo;

namespace Moba
{
	/// <summary>
	/// One unit in a battle: its info, team, type, current aim and the candidate targets the
	/// picker keeps for it.
	/// </summary>
	public class BattleActor
	{
		public class TargetInfo
		{
			public ActorInfo mActorInfo;
			public bool bIsUsed;
			public float selectedTime;

			public TargetInfo(ActorInfo actorInfo)
			{
				mActorInfo = actorInfo;
			}
		}

		public ActorInfo actorInfo;
		public int ActorId;
		public int ActorType;
		public bool IsInvalid;
		public RunBehavior mRunBehavior = new RunBehavior();
		public bool bCanBeSelect = true;
		public float radius;
		public BattleTeam Team;
		public Battle OwnerBattle;
		public BuffCtrl BuffCtrl = new BuffCtrl();
		public ActorAIVisual AIActorAIVisual = new ActorAIVisual();
		public AISystem m_AISystem;
		public PlayerOperation currOperation = new PlayerOperation();
		public BattleActor curAim;
		public BattleActor LastSelAim;
		public BattleActor statisticsActor;
		public BattleActor caller;
		public HideController m_HideController;
		public List<TargetInfo> mTargetList = new List<TargetInfo>();

		public BattleActor()
		{
			actorInfo = new ActorInfo();
			actorInfo.battleActor = this;
			currOperation.owner = this;
			m_HideController = new HideController(this);
		}

		public BattleActorBehavior behavior
		{
			get { return actorInfo.behavior; }
			set { actorInfo.behavior = value; }
		}

		public bool CanBeSelect(BattleActor selector = null)
		{
			return bCanBeSelect && !IsInvalid && !actorInfo.IsDead();
		}

		public bool IsLikeHero()
		{
			return IsHeroActorType(ActorType);
		}

		public static bool IsHeroActorType(int actorType)
		{
			return actorType == (int)BattleActorType.BattleActorTypeHero;
		}

		/// <summary>
		/// The aim is unavailable when there is none, or it is invalid, dead or not selectable.
		/// </summary>
		public bool IsCurAimUnavailable()
		{
			return curAim == null || curAim.IsInvalid || curAim.actorInfo.IsDead() || !curAim.CanBeSelect();
		}

		public BattleActor GetStatisticsActor()
		{
			return statisticsActor;
		}

		/// <summary>
		/// The unit that summoned this one; null for a unit nobody summoned.
		/// </summary>
		public BattleActor GetCaller()
		{
			return caller;
		}

		public Vector3 GetActorPosition()
		{
			return actorInfo.Transform.position.ToFloat();
		}
	}
}
