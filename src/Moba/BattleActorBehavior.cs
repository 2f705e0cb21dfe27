using System.Collections.Generic;
using Moba.Skill;
using ZennoNo;

namespace Moba
{
	/// <summary>
	/// The battle behaviour of an actor: its object id on the battle server, its command executor,
	/// its skills, its movement component and its logic state.
	/// </summary>
	public class BattleActorBehavior
	{
		public int objID;
		public ActorCmdExecute mCmdExecute = new ActorCmdExecute();
		public LogicMovement logicMovement = new LogicMovement();
		public SkillContainer container = new SkillContainer();
		public SkillContainer containerArray;
		// Virtual roles whose skills were given to the actor during the battle.
		public List<int> dynamicSkillRoles = new List<int>();
		public ActorMovement actorMovement;
		public bool destructed;

		public BattleActorBehavior()
		{
			containerArray = container;
		}

		public List<MobaSkill> mobaSkills
		{
			get { return container.mobaSkills; }
		}

		public MobaSkill FindMobaSkillById(int skillId)
		{
			return container.FindMobaSkillInfoById(skillId);
		}

		public void DynamicLoadSkill(int virtualRoleId)
		{
			dynamicSkillRoles.Add(virtualRoleId);
		}

		public void DynamicUnLoadSkill(int virtualRoleId)
		{
			dynamicSkillRoles.Remove(virtualRoleId);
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
}
