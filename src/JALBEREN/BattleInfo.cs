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
		public bool m_bIsOpenTalentSkill;
		public Dictionary<int, List<MOBAProtocol.CSArmDataOne>> armData = new Dictionary<int, List<MOBAProtocol.CSArmDataOne>>();
		public MOBAProtocol.PvpBattleStatistic pvcBattleStatistic;
		public Moba.BattleResult matchResult;
		public MOBAProtocol.PvpBattleStatistic matchStatistic;
		public bool inPVP = true;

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
	
		/// <summary>
		/// The items a unit bought in this battle, by its actor id; null when none.
		/// </summary>
		public List<MOBAProtocol.CSArmDataOne> GetArmDataByObjectID(int objectId)
		{
			List<MOBAProtocol.CSArmDataOne> list;
			armData.TryGetValue(objectId, out list);
			return list;
		}

		public void SetPVCBattleStatistic(MOBAProtocol.PvpBattleStatistic statistic)
		{
			pvcBattleStatistic = statistic;
		}

		public void EndBattleMatch(Moba.BattleResult result, MOBAProtocol.PvpBattleStatistic statistic)
		{
			matchResult = result;
			matchStatistic = statistic;
		}

		public void EndPVP()
		{
			inPVP = false;
		}
	}
}
