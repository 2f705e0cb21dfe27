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

		/// <summary>
		/// Creates the battle from its params and makes it the current one.
		/// </summary>
		public Battle CreateBattle(BattleCreationParams creationParams)
		{
			Battle battle = new Battle();
			CurrentBattle = battle;
			battle.Create(creationParams);
			return battle;
		}

		public void DestroyBattle()
		{
			if (CurrentBattle != null)
			{
				CurrentBattle.SetResultEvaluator(null);
			}
			CurrentBattle = null;
		}
	}
}
