using System.Collections.Generic;
using Moba.Skill;
using ZennoNo;

namespace Moba
{
	/// <summary>
	/// The battle behaviour of an actor: its object id on the battle server, its skills, its
	/// movement component and its logic state.
	/// </summary>
	public class BattleActorBehavior
	{
		public int objID;
		public List<MobaSkill> mobaSkills = new List<MobaSkill>();
		public ActorMovement actorMovement;
		public LogicMovement logicMovement = new LogicMovement();
		public bool destructed;

		public MobaSkill FindMobaSkillById(int skillId)
		{
			for (int i = 0; i < mobaSkills.Count; i++)
			{
				if (mobaSkills[i].skillData.iSkillId == skillId)
				{
					return mobaSkills[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Plays the building's destruction: it is marked destructed and dead.
		/// </summary>
		public void Destruct()
		{
			destructed = true;
			logicMovement.state.stateId = ActorStateId.Dead;
		}
	}

	public class LogicMovement
	{
		public ActorState state = new ActorState();
	}

	public class ActorState
	{
		public ActorStateId stateId = ActorStateId.Idle;
	}

	public enum ActorStateId
	{
		Idle = 0,
		Move = 1,
		Attack = 2,
		Dead = 3,
	}
}
