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
	}
}
