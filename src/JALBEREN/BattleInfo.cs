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
