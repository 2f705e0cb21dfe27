/*
 * Keeps a client-side cache of PVP match records and per-hero win/loss counts in step with server
 * messages. Init clears the cache and registers one handler for three message IDs, and UnInit
 * clears it again and removes them. A GET response rebuilds the normal record list, the hero list
 * and the ranked record list, then broadcasts "UI_GetPVPRecordData". A SAVE response flips a
 * record's saved flag. An update notify merges one new record and hero entry, then recomputes camp
 * money and refreshes the current battle. All state is static, so every instance and caller shares
 * the same lists.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using MOBAProtocol;
using Moba;


public class PVPMatchRecordMgr
{

	
	/// <summary>
	/// Ranked hero performance from the last GET response; it is null until one arrives and after
	/// Init or UnInit, and GetRankUseNum reads it.
	/// </summary>
	public static MOBAProtocol.CSHeroPerformanceInfo personalRankHeroInfo;
	/// <summary>
	/// Ranked records rebuilt on each GET response and sorted newest first; Save updates their
	/// saved flag and IsFull counts it for the ranking match type.
	/// </summary>
	public static List<PvpBattleStatisticOneCS> pvpRankRecordList = new List<PvpBattleStatisticOneCS>();
	public static CSPvpResultRecordUpdateNotify PvpResultRecord;
	/// <summary>
	/// Set to true once a GET response with a record body has been processed; Init and UnInit reset
	/// it.
	/// </summary>
	public static bool SendGetMsgDataFlag = false;
	#region regist
	public static PVPMatchRecordMgr.PVPMatchRecordData MatchRecordData = new PVPMatchRecordMgr.PVPMatchRecordData();
	public static PVPMatchRecordMgr.PVPHeroRecordData HeroRecordData = new PVPMatchRecordMgr.PVPHeroRecordData();
	/// <summary>
	/// Cached data is cleared before listening so nothing from an earlier session survives; the
	/// same handler serves all three message IDs.
	/// </summary>
	public void Init()
	{
		MatchRecordData.Clear ();
		HeroRecordData.Clear ();
		SendGetMsgDataFlag = false;
		personalRankHeroInfo = null;
		JALBEREN.NetMsgReponse.Listener(CSMsgID.CSMSG_ID_GET_PVP_RESULT_RECORD_RES, NetEventResponse);
		JALBEREN.NetMsgReponse.Listener(CSMsgID.CSMSG_ID_SAVE_PVP_RESULT_RECORD_RES, NetEventResponse);
		JALBEREN.NetMsgReponse.Listener(CSMsgID.CSMSG_ID_PVP_RESULT_RECORD_UPDATE_NOTIFY, NetEventResponse);
	}
	/// <summary>
	/// Clears the same state as Init and removes the three listeners that Init registered.
	/// </summary>
	public void UnInit()
	{
		MatchRecordData.Clear ();
		HeroRecordData.Clear ();
		SendGetMsgDataFlag = false;
		personalRankHeroInfo = null;
		JALBEREN.NetMsgReponse.RemoveListener(CSMsgID.CSMSG_ID_GET_PVP_RESULT_RECORD_RES, NetEventResponse);
		JALBEREN.NetMsgReponse.RemoveListener(CSMsgID.CSMSG_ID_SAVE_PVP_RESULT_RECORD_RES, NetEventResponse);
		JALBEREN.NetMsgReponse.RemoveListener (CSMsgID.CSMSG_ID_PVP_RESULT_RECORD_UPDATE_NOTIFY, NetEventResponse);
	}

	void NetEventResponse(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
	{
        // Any error code shows a message box and returns, leaving every cached list as it was.
        if (retCode != ErrCodeDefine.ERR_SUCCESS)
        {
            UIGlobalMethods.ShowNetErrorMessageBox((int)retCode);
            return;
        }

        if (msgUnion.stResOK == null || msgUnion.stResOK.stBody == null) return;

        switch (msgId)
        {
            case CSMsgID.CSMSG_ID_GET_PVP_RESULT_RECORD_RES:
				// This is cleared before the body check, so a response without a record body
				// leaves the hero info null while the lists keep their old contents.
				personalRankHeroInfo = null;
                if (null != msgUnion.stResOK.stBody.stGetPvpResultRecordRes)
                {
                    // Clearing first means Init rebuilds from scratch instead of merging into old
                    // entries by end time.
                    PVPMatchRecordMgr.MatchRecordData.Clear();
                    PVPMatchRecordMgr.HeroRecordData.Clear();
					pvpRankRecordList.Clear();
                    PVPMatchRecordMgr.MatchRecordData.Init(msgUnion.stResOK.stBody.stGetPvpResultRecordRes);
                    PVPMatchRecordMgr.HeroRecordData.Init(msgUnion.stResOK.stBody.stGetPvpResultRecordRes);
					personalRankHeroInfo = (msgUnion.stResOK.stBody.stGetPvpResultRecordRes.stPersonalRankHeroInfo);
					SendGetMsgDataFlag = true;
					// Only the first bPersonalRankNum entries of the array are copied into the
					// ranked list.
					for(int i = 0; i < msgUnion.stResOK.stBody.stGetPvpResultRecordRes.bPersonalRankNum; i++)
					{
						pvpRankRecordList.Add(msgUnion.stResOK.stBody.stGetPvpResultRecordRes.astPersonalRankRecord[i]);
					}
					// Compare sorts newest end time first, so end times 100, 300 and 200 become
					// 300, 200, 100.
					pvpRankRecordList.Sort(PVPMatchRecordData.Compare);

					Messenger.Broadcast<CSHeroPerformanceInfo>("UI_GetPVPRecordData", personalRankHeroInfo);
                }
                break;
            case CSMsgID.CSMSG_ID_SAVE_PVP_RESULT_RECORD_RES:
                // Updates the saved flag in either the ranked list or the normal list, chosen by
                // match type, then tells the UI to refresh.
                PVPMatchRecordMgr.MatchRecordData.Save(msgUnion.stResOK.stBody.stSavePvpResultRecordRes);
                Messenger.Broadcast("UI_SavePVPRecordData");
                break;
            case CSMsgID.CSMSG_ID_PVP_RESULT_RECORD_UPDATE_NOTIFY:
                PVPMatchRecordMgr.MatchRecordData.Insert(msgUnion.stResOK.stBody.stPvpResultRecordUpdateNotify.stRecordInfo);
                PVPMatchRecordMgr.HeroRecordData.Insert(msgUnion.stResOK.stBody.stPvpResultRecordUpdateNotify);
                // The camp total is recomputed for the local player's camp, converted from the
                // team type, using the statistics of the record that just arrived.
                int iCampID = BattleUitls.ConvertTeamIDToCampID(JALBEREN.CoreEntry.gameContext.battleTeamType);
                JALBEREN.CoreEntry.gameContext.battleInfo.CalcCampTotalMoney(iCampID, msgUnion.stResOK.stBody.stPvpResultRecordUpdateNotify.stRecordInfo.stBattleStatistic);
                Battle pvpBattle = BattleUitls.CurrentBattle;
                if (pvpBattle != null)
                    pvpBattle.OnStatices();
                break;
        }

	}
	#endregion

	/// <summary>
	/// The reply comes back through NetEventResponse as GET_PVP_RESULT_RECORD_RES.
	/// </summary>
	public static void SendGetRecordData()
	{
		CSMsgReqBodyUnion msgBody = new CSMsgReqBodyUnion();
		msgBody.construct((long)CSMsgID.CSMSG_ID_GET_PVP_RESULT_RECORD_REQ);
		JALBEREN.CoreEntry.NetConnect.SendMsg(CSMsgID.CSMSG_ID_GET_PVP_RESULT_RECORD_REQ, 0, msgBody);
	}

	/// <summary>
	/// save becomes 1 or 0; id should be the record's end time, because Save matches iRecordID
	/// against iEndTime.
	/// </summary>
	public static void SendSaveRecordData(int id, bool save, int iMatchType)
	{
		CSMsgReqBodyUnion msgBody = new CSMsgReqBodyUnion();
		msgBody.construct((long)CSMsgID.CSMSG_ID_SAVE_PVP_RESULT_RECORD_REQ);
		msgBody.stSavePvpResultRecordReq.iIsSave = Convert.ToInt32(save);
		msgBody.stSavePvpResultRecordReq.iRecordID = id;
		msgBody.stSavePvpResultRecordReq.iMatchType = iMatchType;
		JALBEREN.CoreEntry.NetConnect.SendMsg(CSMsgID.CSMSG_ID_SAVE_PVP_RESULT_RECORD_REQ, 0, msgBody);
	}

	/// <summary>
	/// Returns wins plus losses for the hero in the ranked info, for example 3 losses and 5 wins
	/// give 8; it returns 0 when no info has arrived or the hero is absent.
	/// </summary>
	public static uint GetRankUseNum(int heroID)
	{
		uint UseNum = 0;
		if (null != personalRankHeroInfo)
		{
			for (int i = 0; i < personalRankHeroInfo.wHeroNum; i++)
			{
				if (personalRankHeroInfo.astHeroPerformance[i].wHeroID == heroID)
				{
					UseNum = personalRankHeroInfo.astHeroPerformance[i].dwFailNum + personalRankHeroInfo.astHeroPerformance[i].dwSucceedNum;
					break;
				}
			}
		}
		return UseNum;
	}

	/// <summary>
	/// Normal (non-ranked) match records, with end time used as the record identity, sorted newest
	/// first and capped by the count of unsaved records.
	/// </summary>
	public class PVPMatchRecordData
	{
        private List<PvpBattleStatisticOneCS> mMatchRecordList = new List<PvpBattleStatisticOneCS>();

        public List<PvpBattleStatisticOneCS> MatchRecordList
        {
            get
            {
                return mMatchRecordList;
            }
        }

		/// <summary>
		/// A null response leaves the list unchanged; each record goes through Insert, so duplicate
		/// end times collapse into one entry.
		/// </summary>
		public void Init(CSGetPvpResultRecordRes res)
		{
			if (null != res)
			{
				for (int i = 0; i < res.bNum; i++)
				{
					this.Insert(res.astRecord[i]);
				}
			}
		}

		/// <summary>
		/// Builds a new object field by field, so the cached record does not share its top-level
		/// object with the incoming message; only the first iCampNum camps, iPlayerNum players and
		/// the counted statistic, arm and skill entries are copied.
		/// </summary>
		private PvpBattleStatisticOneCS CopyPvpBattleStatisticOne(PvpBattleStatisticOneCS statisticOne)
		{
			PvpBattleStatisticOneCS one = new PvpBattleStatisticOneCS();
			one.bIsSaved = statisticOne.bIsSaved;
			one.iMatchType = statisticOne.iMatchType;
			one.iMainlandID = statisticOne.iMainlandID;

			one.iScore = statisticOne.iScore;
			one.stBattleStatistic.iWinCamp = statisticOne.stBattleStatistic.iWinCamp;
			one.stBattleStatistic.iEndReason = statisticOne.stBattleStatistic.iEndReason;
			one.stBattleStatistic.iTime = statisticOne.stBattleStatistic.iTime;
			one.stBattleStatistic.iPvpType = statisticOne.stBattleStatistic.iPvpType;
			one.stBattleStatistic.iEndTime = statisticOne.stBattleStatistic.iEndTime;
			one.stBattleStatistic.iCampNum = statisticOne.stBattleStatistic.iCampNum;
			one.stBattleStatistic.iMatchType = statisticOne.stBattleStatistic.iMatchType;
			for (int i = 0; i < statisticOne.stBattleStatistic.iCampNum; i++)
			{
				PvpCampStatistic srcCamp = statisticOne.stBattleStatistic.astCampStatistic[i];
				PvpCampStatistic dstCamp = one.stBattleStatistic.astCampStatistic[i];
				dstCamp.iCampID = srcCamp.iCampID;
				dstCamp.iPlayerNum = srcCamp.iPlayerNum;
				for (int j = 0; j < srcCamp.iPlayerNum; j++)
				{
					PvpPlayerStatistic srcPlayer = srcCamp.astPlayerStatistic[j];
					PvpPlayerStatistic dstPlayer = dstCamp.astPlayerStatistic[j];
					dstPlayer.ullRoleID = srcPlayer.ullRoleID;
					dstPlayer.iTeamID = srcPlayer.iTeamID;
					dstPlayer.iHeroID = srcPlayer.iHeroID;
					dstPlayer.iMoney = srcPlayer.iMoney;
					dstPlayer.iStatisticNum = srcPlayer.iStatisticNum;
					for (int k = 0; k < srcPlayer.iStatisticNum; k++)
					{
						dstPlayer.StatisticData[k] = srcPlayer.StatisticData[k];
					}
					dstPlayer.dwArmNum = srcPlayer.dwArmNum;
					dstPlayer.bIsPassivePlay = srcPlayer.bIsPassivePlay;
					for (uint k = 0; k < srcPlayer.dwArmNum; k++)
					{
						dstPlayer.ArmList[k] = srcPlayer.ArmList[k];
					}
					dstPlayer.wPlayerLevel = srcPlayer.wPlayerLevel;
					dstPlayer.wHeroLevel = srcPlayer.wHeroLevel;
					dstPlayer.stRoleSkill.iSkillCnt = srcPlayer.stRoleSkill.iSkillCnt;
					for (int k = 0; k < srcPlayer.stRoleSkill.iSkillCnt; k++)
					{
						dstPlayer.stRoleSkill.SkillList[k] = srcPlayer.stRoleSkill.SkillList[k];
					}
				}
				for (int k = 0; k < srcCamp.iNameNum; k++)
				{
					dstCamp.iNameNum = srcCamp.iNameNum;
					for (int l = 0; l < srcCamp.iNameNum; l++)
					{
						srcCamp.aszRoleName[l].CopyTo(dstCamp.aszRoleName[l], 0);
					}
				}
			}
			return one;
		}

		/// <summary>
		/// A record with a matching end time is replaced by a fresh copy; otherwise, once 10 or
		/// more unsaved records exist, one unsaved record is removed before the new copy is
		/// appended and the list is re-sorted.
		/// </summary>
		public void Insert(PvpBattleStatisticOneCS statisticOne)
		{
			int i = 0;
			for (; i < this.mMatchRecordList.Count; i++)
			{
				if (this.mMatchRecordList[i].stBattleStatistic.iEndTime == statisticOne.stBattleStatistic.iEndTime)
				{
					this.mMatchRecordList[i] = CopyPvpBattleStatisticOne(statisticOne);
					// Returning before the sort is harmless because the replacement has the same
					// end time, so the order does not change.
					return;
				}
			}
			if (i >= this.mMatchRecordList.Count)
			{
				int normalItemNum;
				normalItemNum = this.NormalItemNum();
				// Saved records do not count toward this limit, so the list can hold 10 unsaved
				// records plus any saved ones.
				if (normalItemNum >= 10)
				{
					this.DeleteOldItem();
				}

                PvpBattleStatisticOneCS item = CopyPvpBattleStatisticOne(statisticOne);
                this.mMatchRecordList.Add(item);
			}
			this.mMatchRecordList.Sort(Compare);
		}

		/// <summary>
		/// Ranked records are looked up in pvpRankRecordList and all others in this list, matching
		/// iRecordID against the end time; when nothing matches, nothing changes.
		/// </summary>
		public void Save(CSSavePvpResultRecordRes saveRes)
		{
			if (saveRes.iMatchType == (int)PVP_MATCH_TYPE.PVP_MATCH_TYPE_RANKING)
			{
				for (int i = 0; i < pvpRankRecordList.Count; i++)
				{
					if (pvpRankRecordList[i].stBattleStatistic.iEndTime == saveRes.iRecordID)
					{
						pvpRankRecordList[i].bIsSaved = Convert.ToByte(saveRes.iIsSave);
						break;
					}
				}
			}
			else
			{
				for (int i = 0; i < mMatchRecordList.Count; i++)
				{
					if (mMatchRecordList[i].stBattleStatistic.iEndTime == saveRes.iRecordID)
					{
						mMatchRecordList[i].bIsSaved = Convert.ToByte(saveRes.iIsSave);
						// Unsaving can raise the unsaved count above the cap, for example 10
						// unsaved plus this one makes 11, so one unsaved record is then removed.
						int normalItemNum = NormalItemNum();
						if (normalItemNum > 10)
						{
							DeleteOldItem();
						}
						break;
					}
				}
			}
		}

        public void Clear()
        {
            this.mMatchRecordList.Clear();
        }

		/// <summary>
		/// Orders records by descending end time and returns 0 for equal end times, for use with
		/// List.Sort.
		/// </summary>
		public static int Compare(PvpBattleStatisticOneCS a, PvpBattleStatisticOneCS b)
		{
			if (a.stBattleStatistic.iEndTime > b.stBattleStatistic.iEndTime)
			{
				return -1;
			}
			else if (a.stBattleStatistic.iEndTime < b.stBattleStatistic.iEndTime)
			{
				return 1;
			}
			return 0;
		}
		/// <summary>
		/// Counts the saved records of the given match type, ranked or normal; 3 or more counts as
		/// full, so 2 saved returns false.
		/// </summary>
		public bool IsFull(int iMatchType)
		{
			int num = 0;
			if (iMatchType == (int)PVP_MATCH_TYPE.PVP_MATCH_TYPE_RANKING)
			{
				for (int i = 0; i < PVPMatchRecordMgr.pvpRankRecordList.Count; i++)
				{
					if (Convert.ToBoolean(PVPMatchRecordMgr.pvpRankRecordList[i].bIsSaved))
					{
						num++;
					}
				}
			}
			else
			{
				for (int i = 0; i < this.MatchRecordList.Count; i++)
				{
					if (Convert.ToBoolean(this.MatchRecordList[i].bIsSaved))
					{
						num++;
					}
				}
			}
			if (num >= 3)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Counts records whose bIsSaved converts to false, meaning it is zero.
		/// </summary>
		private int NormalItemNum()
		{
			int normalItemNum = 0;
			for (int i = 0; i < MatchRecordList.Count; i++)
			{
				if (!Convert.ToBoolean(MatchRecordList[i].bIsSaved))
				{
					normalItemNum++;
				}
			}

			return normalItemNum;
		}

		private void DeleteOldItem()
		{
			int index = 0;
			int oldTime = 0;
			for (int i = 0; i < MatchRecordList.Count; i++)
			{
				if (!Convert.ToBoolean(MatchRecordList[i].bIsSaved))
				{
					oldTime = MatchRecordList[index].stBattleStatistic.iEndTime;
				}
			}

			// When the list holds no unsaved record, oldTime stays 0 and the method returns
			// without removing anything.
			if (oldTime == 0)
			{
				return;
			}

			for (int i = 0; i < this.MatchRecordList.Count; i++)
			{
				if (MatchRecordList[i].stBattleStatistic.iEndTime <= oldTime
					&& !Convert.ToBoolean(MatchRecordList[i].bIsSaved))
				{
					oldTime = MatchRecordList[index].stBattleStatistic.iEndTime;
					index = i;
				}
			}

			if (index < MatchRecordList.Count)
			{
				MatchRecordList.RemoveAt(index);
			}
		}
	}

	/// <summary>
	/// Per-hero performance entries, kept to one entry per hero ID by the merge in Init and Insert.
	/// </summary>
	public class PVPHeroRecordData
	{
        private List<PVPHeroPerformanceOne> mHeroRecordList = new List<PVPHeroPerformanceOne>();

        public List<PVPHeroPerformanceOne> HeroRecordList
        {
            get
            {
                return mHeroRecordList;
            }
        }

		/// <summary>
		/// Replaces an entry with a matching hero ID or appends a new one; unlike
		/// PVPMatchRecordData.Init, it dereferences res without a null check.
		/// </summary>
		public void Init(CSGetPvpResultRecordRes res)
		{
			for (int i = 0; i < res.wHeroNum; i++)
			{
				int j = 0;
				for (; j < mHeroRecordList.Count; j++)
				{
					if (mHeroRecordList[j].wHeroID == res.astHeroPerformance[i].wHeroID)
					{
						mHeroRecordList[j] = res.astHeroPerformance[i];
						break;
					}
				}
				if( j >= mHeroRecordList.Count)
				{
					mHeroRecordList.Add(res.astHeroPerformance[i]);
				}
			}
		}
		/// <summary>
		/// Applies the same replace-or-append merge to the single hero entry carried by an update
		/// notify.
		/// </summary>
		public void Insert(CSPvpResultRecordUpdateNotify updateRes)
		{
			for (int i = 0; i < mHeroRecordList.Count; i++)
			{
				if (mHeroRecordList[i].wHeroID == updateRes.stHeroPerformance.wHeroID)
				{
					mHeroRecordList[i] = updateRes.stHeroPerformance;
					return;
				}
			}
			mHeroRecordList.Add(updateRes.stHeroPerformance);
		}

        public void Clear()
        {
            this.mHeroRecordList.Clear();
        }

		/// <summary>
		/// Same sum as GetRankUseNum, wins plus losses, but taken over the normal hero list; it
		/// returns 0 when the hero is absent.
		/// </summary>
		public uint GetHeroUseNum(int heroID)
		{
			uint  UseNum = 0;
			for (int i = 0; i < mHeroRecordList.Count; i++)
			{
				if (mHeroRecordList[i].wHeroID == heroID)
				{
					UseNum = mHeroRecordList[i].dwFailNum + mHeroRecordList[i].dwSucceedNum;
					break;
				}
			}
			return UseNum;
		}
	}
}
