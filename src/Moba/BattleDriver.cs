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
		/// Creates the battle from its params and makes it the current one; the indicators are
		/// loaded over the next frames.
		/// </summary>
		public Battle CreateBattle(BattleCreationParams creationParams)
		{
			Battle battle = new Battle();
			CurrentBattle = battle;
			battle.Create(creationParams);
			if (JALBEREN.CoreEntry.instance != null)
			{
				JALBEREN.CoreEntry.instance.StartCoroutine(BattleIndicator.PreLoadIndicator());
			}
			return battle;
		}

		/// <summary>
		/// One fixed frame: the battle moves on and the halos follow the player's selection.
		/// </summary>
		public void FixedUpdate(float deltaTime)
		{
			if (CurrentBattle == null)
			{
				return;
			}
			CurrentBattle.FixedUpdate(deltaTime);
			BattleIndicator.UpdateHalo();
		}

		public void DestroyBattle()
		{
			if (CurrentBattle != null)
			{
				CurrentBattle.SetResultEvaluator(null);
				BattleTeam[] teams = { CurrentBattle.RedTeam, CurrentBattle.BlueTeam, CurrentBattle.WhiteTeam };
				for (int t = 0; t < teams.Length; t++)
				{
					for (int i = 0; i < teams[t].Members.Count; i++)
					{
						teams[t].Members[i].IsInvalid = true;
						if (teams[t].Members[i].actorInfo.sceneObj != null)
						{
							UnityEngine.Object.Destroy(teams[t].Members[i].actorInfo.sceneObj);
						}
					}
				}
			}
			CurrentBattle = null;
		}
	}
}
