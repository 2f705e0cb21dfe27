using System.Collections.Generic;
using Moba.Skill;

namespace Moba
{
	/// <summary>
	/// What an actor does in battle: its command queue, movement and skills.
	/// </summary>
	public class ActorBehavior
	{
		public uint objID;
		public CmdExecute mCmdExecute = new CmdExecute();
		public LogicMovement logicMovement = new LogicMovement();
		public SkillContainer container = new SkillContainer();
		public SkillContainer containerArray;

		public ActorBehavior()
		{
			containerArray = container;
		}

		// Virtual roles whose skills were given to the actor during the battle.
		public List<int> dynamicSkillRoles = new List<int>();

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
