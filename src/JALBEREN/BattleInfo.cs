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
		public Dictionary<int, int> campTotalMoney = new Dictionary<int, int>();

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

		// A camp's money, summed over its players in the battle statistics.
		public void CalcCampTotalMoney(int campID, MOBAProtocol.PvpBattleStatistic statistic)
		{
			int total = 0;
			for (int i = 0; i < statistic.iCampNum && i < statistic.astCampStatistic.Length; i++)
			{
				MOBAProtocol.PvpCampStatistic camp = statistic.astCampStatistic[i];
				if (camp.iCampID != campID)
				{
					continue;
				}
				for (int j = 0; j < camp.iPlayerNum && j < camp.astPlayerStatistic.Length; j++)
				{
					total += camp.astPlayerStatistic[j].iMoney;
				}
			}
			campTotalMoney[campID] = total;
		}

		public int GetBuyArmCheckSeq()
		{
			return ++m_buyArmCheckSeq;
		}
	}
}
