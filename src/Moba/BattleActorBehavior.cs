using System.Collections.Generic;
using Moba.Skill;

namespace Moba
{
	/// <summary>
	/// The battle behaviour of an actor: its object id on the battle server and its command executor.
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

		public BattleActorBehavior()
		{
			containerArray = container;
		}

		public void DynamicLoadSkill(int virtualRoleId)
		{
			dynamicSkillRoles.Add(virtualRoleId);
		}

		public void DynamicUnLoadSkill(int virtualRoleId)
		{
			dynamicSkillRoles.Remove(virtualRoleId);
		}
	}
}
