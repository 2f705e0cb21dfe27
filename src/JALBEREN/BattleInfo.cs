using System.Collections.Generic;

namespace JALBEREN
{
	/// <summary>
	/// The player's state in the battle being played: unlocked summoner skills, buy checks.
	/// </summary>
	public class BattleInfo
	{
		public List<int> unlockedSummonerSkills = new List<int>();
		private int m_buyArmCheckSeq;

		public void UnlockSummonerSkill(byte skillNum, int[] skillIds)
		{
			for (int i = 0; i < skillNum && i < skillIds.Length; i++)
			{
				if (!unlockedSummonerSkills.Contains(skillIds[i]))
				{
					unlockedSummonerSkills.Add(skillIds[i]);
				}
			}
		}

		public int GetBuyArmCheckSeq()
		{
			return ++m_buyArmCheckSeq;
		}
	}
}
