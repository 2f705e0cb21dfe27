using Moba.Skill;

namespace Moba
{
	/// <summary>
	/// A synced command that breaks a playing skill flow.
	/// </summary>
	public class BreakSkillSyncCmd
	{
		public LogicMovement movement;
		public SkillFlowHandle flow;
		public bool isLocal;

		public static BreakSkillSyncCmd CreateCmd(LogicMovement movement, SkillFlowHandle flow, bool isLocal)
		{
			BreakSkillSyncCmd cmd = new BreakSkillSyncCmd();
			cmd.movement = movement;
			cmd.flow = flow;
			cmd.isLocal = isLocal;
			return cmd;
		}
	}
}
