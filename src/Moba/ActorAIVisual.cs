namespace Moba
{
	public enum AILockTargetType
	{
		LOCK_NONE = 0,
		LOCK_OUTVISUAL = 2,
	}

	public enum AITargetInputType
	{
		TARGET_INTPUT_AI = 0,
		TARGET_INTPUT_CMD = 1,
	}

	/// <summary>
	/// The target a unit's AI holds; a command lock replaces it.
	/// </summary>
	public class ActorAIVisual
	{
		private BattleActor m_target;
		public BattleActor netTarget;
		public AILockTargetType lockType;
		public AITargetInputType inputType;

		public void LockTarget(BattleActor target, AILockTargetType type, AITargetInputType input)
		{
			m_target = target;
			lockType = type;
			inputType = input;
		}

		/// <summary>
		/// The target the battle server says this actor's AI has.
		/// </summary>
		public void OnUpdateNetTarget(BattleActor target)
		{
			netTarget = target;
		}

		public BattleActor GetTarget()
		{
			return m_target;
		}

		public bool IsTargetValid(BattleActor target)
		{
			BattleActor t = target ?? m_target;
			return t != null && !t.IsInvalid && !t.actorInfo.IsDead();
		}
	}

	public class AISystem
	{
		public InputOpMgr m_InputOpMgr = new InputOpMgr();
		public bool inBattle;

		/// <summary>
		/// True while the unit's AI is fighting.
		/// </summary>
		public bool IsInBattle()
		{
			return inBattle;
		}
	}

	public class InputOpMgr
	{
		public Moba.Skill.MobaSkill lastSkill;
		public BattleActor lastTarget;

		public void GetOperation(Moba.Skill.MobaSkill skill, BattleActor target)
		{
			lastSkill = skill;
			lastTarget = target;
		}
	}
}
