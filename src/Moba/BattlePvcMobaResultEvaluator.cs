/*
 * Decides the outcome of a locally run battle and records its end statistics. Three paths set the
 * shared Result: OnBaseDestroyed and OnSurrenderResult, which OnInit subscribes to battle events,
 * and OnKillHeroCnt, which OnFixedUpdate polls and which also shows one-time kill tips. Each path
 * returns once ResultType is no longer Unknown, so the first one to fire decides. In PVC mode that
 * path plays the base destruction and calls OnBattleFinished, which scores KDA, picks the MVP and
 * hero soul in 5v5 PVC, and writes a PvpBattleStatistic to battleInfo. In other modes a client on
 * the winning team reports to the server, and OnRspBattleSVREnd finishes the battle when the
 * notification arrives. After any end, the next fixed update stops actor AI once.
 */
using System.Collections.Generic;
using JALBEREN;
using ZennoNo;
using UnityEngine;
using MobaResDBMeta;
using Moba.Skill;
using MOBAProtocol;

namespace Moba
{
    public class BattlePvcMobaResultEvaluator : BattleResultEvaluator
    {
        /// <summary>
        /// These guard the tips shown while the owner is on blue; each lets its tip show once until
        /// OnInit clears it.
        /// </summary>
        private bool m_bMyTeamVictTips;
        private bool m_bEnemyVictTips;

        /// <summary>
        /// The same guards, used for an owner on red.
        /// </summary>
        private bool m_bMyTeamFailureTips;
        private bool m_bEnemyFailureTips;

        // side effect
        private bool m_bBattleEnd;
        /// <summary>
        /// Whichever path ends the battle raises m_bBattleEnd; m_bStopAI then ensures
        /// OnStopBattleActorAI runs only once.
        /// </summary>
        private bool m_bStopAI;

        public BattlePvcMobaResultEvaluator() : base()
        {
            

        }

        #region synbox
        public override void OnInit(Battle battle)
        {
            base.OnInit(battle);

            // Scales the base kill count by the average team size, multiplying before the integer
            // division. Example: 10 with teams of 5 and 5 gives 10 * 10 / 2 = 50; with teams of 3
            // and 2 it gives 10 * 5 / 2 = 25.
            mNeedKillCount = mNeedKillCount * (battle.mCreationParams.redTeamStateParams.heroCount + battle.mCreationParams.blueTeamStateParams.heroCount) / 2;

            // These handlers end the battle from events, alongside the kill check that runs every
            // frame.
            mBattle.BaseDestroyed += OnBaseDestroyed;
            mBattle.SurrenderResult += OnSurrenderResult;

            m_bMyTeamVictTips = false;
            m_bEnemyVictTips = false;
            m_bMyTeamFailureTips = false;
            m_bEnemyFailureTips = false;           
        }

        public override void OnDeInit()
        {
            base.OnDeInit();
        }

        public override void OnFixedUpdate(int iFrame)
        {
            base.OnFixedUpdate(iFrame);

            // The kill check runs before the AI check, so an end by kill count stops AI in the
            // same frame. Ends raised by events are picked up on the next fixed update.
            OnKillHeroCnt();

            if (m_bBattleEnd && m_bStopAI == false)
            {
                m_bStopAI = true;
                OnStopBattleActorAI();
            }
        }

        /// <summary>
        /// 基地水晶被摧毁
        /// </summary>
        /// <param name="battle"></param>
        /// <param name="baseActor"></param>
        void OnBaseDestroyed(Battle battle, BattleActor baseActor)
        {
            // The first end wins: a result already set by another path makes this handler do
            // nothing.
            if (Result.ResultType != BattleResultType.Unknown)
            {
                return;
            }

            // Losing a blue base gives red the win; a base from any other team gives blue the win.
            if (baseActor.Team.m_TeamType == BattleTeamType.TeamType_Blue)
            {
                Result.ResultType = BattleResultType.RedWin;
            }
            else
            {
                Result.ResultType = BattleResultType.BlueWin;
            }

            Result.BattleWinType = BattleWinType.KILL_BASE;

            // PVC resolves the end locally. Other game types only report the win, and
            // OnRspBattleSVREnd completes it when the server notification arrives.
            if(MobaGameType.gameType == GameType.GameType_PVC)
            {
                PlayBattleEndMovie();
                OnBattleFinished();
            }
            else
            {
                OnSendBattleSVREndRequest((int)Result.BattleWinType);
            }
            m_bBattleEnd = true;

            Messenger.Broadcast("GuideStop");
        }

        void OnSurrenderResult(int teamID)
        {
            if (Result.ResultType != BattleResultType.Unknown)
            {
                return;
            }

            // A teamID of 1 hands the win to red; any other id hands it to blue.
            if (teamID == 1)
            {
                Result.ResultType = BattleResultType.RedWin;
            }
            else
            {
                Result.ResultType = BattleResultType.BlueWin;
            }

            Result.BattleWinType = BattleWinType.SURRENDER;

            if (MobaGameType.gameType == GameType.GameType_PVC)
            {
                PlayBattleEndMovie();
                OnBattleFinished();
            }
            else
            {
                OnSendBattleSVREndRequest((int)Result.BattleWinType);
            }
            m_bBattleEnd = true;
        }

        #region 战斗提示，击杀人数

        public enum BattleTipsType
        {
            Victory = 0,        // 胜利
            Failure = 1,        // 失败
        }

        /// <summary>
        /// Only the 5vsAI mode shows text. Victory uses string 11020, and failure formats string
        /// 11021 with the fixed count 15.
        /// </summary>
        void ShowBattleTips(int mode, int type)
        {
            if(mode == (int)MobaResDBMeta.MainlandPlayType.MainlandPlayType_5vsAI)
            {
                if (type == (int)BattleTipsType.Victory)
                {
                    string str = CoreEntry.dataMgr.GetString(11020);
                    TipsMgr.ShowBattleTips(str);
                }
                else if(type == (int)BattleTipsType.Failure)
                {
                    string str = string.Format(CoreEntry.dataMgr.GetString(11021), 15);
                    TipsMgr.ShowBattleTips(str);
                }
            }
            
        }

        /// <summary>
        /// The threshold, used both for tips and for a win, is the scaled mNeedKillCount less 3,
        /// but only in the 5VIOB mode; every other mode returns 0. Example: a scaled count of 50
        /// gives 47.
        /// </summary>
        int GetBattleTipsKillCnt()
        {
            if(MobaGameType.mainLandType == MobaResDBMeta.MainlandPlayType.MainlandPlayType_5VIOB)
            {
                return mNeedKillCount - 3;
            }
            return 0;
        }

        void OnKillHeroCnt()
        {
            // Once a result is decided, tips and result checks stop updating.
            if (Result.ResultType != BattleResultType.Unknown)
            {
                return;
            }

            // Every hero is counted here, invalid ones included.
            uint blueKillHeroCnt = 0;
            var blueTeamHeroes = mBattle.BlueTeam.GetMembers<BattleHero>();
            if (blueTeamHeroes != null)
            {
                for (int i = 0; i < blueTeamHeroes.Count; i++)
                {
                    blueKillHeroCnt += blueTeamHeroes[i].actorInfo.RoleData.KillHeroNum;
                }
            }
            uint redKillHeroCnt = 0;
            var redTeamHeroes = mBattle.RedTeam.GetMembers<BattleHero>();
            if (redTeamHeroes != null)
            {
                for (int i = 0; i < redTeamHeroes.Count; i++)
                {
                    redKillHeroCnt += redTeamHeroes[i].actorInfo.RoleData.KillHeroNum;
                }
            }
            // 击杀英雄提示
            int needKillHeroCnt = GetBattleTipsKillCnt();
            // With the owner on blue, blue reaching the threshold shows the victory tip and red
            // shows the failure tip; with the owner on red the wording flips. Each tip shows once.
            if (needKillHeroCnt > 0)
            {
                BattleActor myActor = BattleUitls.GetOwnerControlledActor();
                if (myActor != null && !myActor.IsInvalid)
                {
                    if (myActor.Team.m_TeamType == BattleTeamType.TeamType_Blue)
                    {
                        if (blueKillHeroCnt >= needKillHeroCnt && !m_bMyTeamVictTips)
                        {
                            ShowBattleTips((int)MobaGameType.mainLandType, (int)BattleTipsType.Victory);
                            m_bMyTeamVictTips = true;
                        }
                        if (redKillHeroCnt >= needKillHeroCnt && !m_bEnemyVictTips)
                        {
                            ShowBattleTips((int)MobaGameType.mainLandType, (int)BattleTipsType.Failure);
                            m_bEnemyVictTips = true;
                        }
                    }
                    if (myActor.Team.m_TeamType == BattleTeamType.TeamType_Red)
                    {
                        if (blueKillHeroCnt >= needKillHeroCnt && !m_bMyTeamFailureTips)
                        {
                            ShowBattleTips((int)MobaGameType.mainLandType, (int)BattleTipsType.Failure);
                            m_bMyTeamFailureTips = true;
                        }
                        if (redKillHeroCnt >= needKillHeroCnt && !m_bEnemyFailureTips)
                        {
                            ShowBattleTips((int)MobaGameType.mainLandType, (int)BattleTipsType.Victory);
                            m_bEnemyFailureTips = true;
                        }
                    }
                }
            }

            // 击杀英雄到达一个数量时，游戏结束
            int winKillNum = needKillHeroCnt;
            // A threshold of 0 is replaced by 999, so in modes where GetBattleTipsKillCnt returns
            // 0, a team must reach 999 kills to end the battle this way.
            if (winKillNum == 0)
            {
                winKillNum = 999;
            }

            // Red is checked first, so if both teams pass in the same frame red wins. Example:
            // with a threshold of 47, red at 48 and blue at 47 gives RedWin.
            if (redKillHeroCnt >= winKillNum)
            {
                Result.ResultType = BattleResultType.RedWin;
            }
            else if (blueKillHeroCnt >= winKillNum)
            {
                Result.ResultType = BattleResultType.BlueWin;
            }

            if (Result.ResultType != BattleResultType.Unknown)
            {
                Result.BattleWinType = BattleWinType.KILL_HEROCNT;
                // Score records the threshold that ended the battle, such as 47 or 999.
                Result.Score = winKillNum;

                if (MobaGameType.gameType == GameType.GameType_PVC)
                {
                    PlayBattleEndMovie();
                    OnBattleFinished();
                }
                else
                {
                    OnSendBattleSVREndRequest((int)Result.BattleWinType);
                }
                m_bBattleEnd = true;
            }
        }

        #endregion
        #region 战斗结束

        void PlayBattleEndMovie()
        {
            // A red win moves the camera to each blue base tower and destructs it. Any other
            // result, Unknown included, does this to red's base towers.
            if (Result.ResultType == BattleResultType.RedWin)
            {
                var blueTeamBases = mBattle.BlueTeam.GetMembers<BattleBase>();
                if (blueTeamBases != null)
                {
                    for (int i = 0; i < blueTeamBases.Count; i++)
                    {
                        if (blueTeamBases[i].ActorType == (int)BattleActorType.BattleActorTypeBaseTower)
                        {
                            BattleCamera.Instance.MoveToPostion(blueTeamBases[i].actorInfo.Transform.position.ToFloat());
                            blueTeamBases[i].behavior.Destruct();
                        }
                    }
                }
            }
            else
            {
                var redTeamBases = mBattle.RedTeam.GetMembers<BattleBase>();
                if (redTeamBases != null)
                {
                    for (int i = 0; i < redTeamBases.Count; i++)
                    {
                        if (redTeamBases[i].ActorType == (int)BattleActorType.BattleActorTypeBaseTower)
                        {
                            BattleCamera.Instance.MoveToPostion(redTeamBases[i].actorInfo.Transform.position.ToFloat());
                            redTeamBases[i].behavior.Destruct();
                        }
                    }
                }
            }
        }

        //击杀帮助字段
        public void      CalcKDA(List<BattleActor> actors)
        {
            // KDAScore is kills times the kill weight, plus assists times the assist weight, minus
            // deaths times the death weight; the weights come from BaseConfig rows 84, 85 and 86.
            // Example: weights of 10, 5 and 8 with 5 kills, 3 assists and 2 deaths give 50 + 15 -
            // 16 = 49. If any of the three rows is missing, no score is written.
            BaseConfig killSetting = CoreEntry.dataMgr.GetGameData<BaseConfig>(84);
            BaseConfig assistSetting = CoreEntry.dataMgr.GetGameData<BaseConfig>(85);
            BaseConfig deadSetting = CoreEntry.dataMgr.GetGameData<BaseConfig>(86);
            if (killSetting != null && assistSetting != null && deadSetting != null)
            {
                int killScore = killSetting.iValue;
                int dieScore = deadSetting.iValue;
                int assistCore = assistSetting.iValue;

                if (actors != null)
                {
                    for (int i = 0; i < actors.Count; i++)
                    {
                        BattleActor actor = actors[i];
                        actor.actorInfo.KDAScore = (int)(actor.actorInfo.RoleData.KillHeroNum * killScore + actor.actorInfo.RoleData.AssistNum * assistCore - actor.actorInfo.RoleData.DeathNum * dieScore);
                    }
                }
            }
        }

        public void CalcKDA()
        {
            // Scores are computed only while an owner-controlled actor exists. Each team's heroes
            // are gathered fresh from the current battle and scored separately.
            BattleActor myActor = BattleUitls.GetOwnerControlledActor();
            if (myActor != null)
            {
                List<BattleActor> blueHeros = new List<BattleActor>();
                BattleDriver.Instance.CurrentBattle.BlueTeam.GetMembersByType(BattleActorType.BattleActorTypeHero, ref blueHeros);
                CalcKDA(blueHeros);
                List<BattleActor> redHeros = new List<BattleActor>();
                BattleDriver.Instance.CurrentBattle.RedTeam.GetMembersByType(BattleActorType.BattleActorTypeHero, ref redHeros);
                CalcKDA(redHeros);
            }
        }

        /// <summary>
        /// Marks the hero with the highest KDAScore as MVP. On equal scores the hero with strictly
        /// more AllMoney wins, and a full tie keeps the earlier hero. Example: A at 40 with 1000
        /// money, then B at 40 with 1200, gives B. Starting from int.MinValue lets the first hero
        /// set the initial best.
        /// </summary>
        private void SetMVP(List<BattleActor> actors)
        {
            if (actors!=null)
            {
                ActorInfo mvpActorInfo = null;
                int mvpActorInMondy = 0;
                int mvpActorInKDAScore = int.MinValue;
                for (int n = 0; n < actors.Count; n++)
                {
                   
                    {
                        BattleActor actor = actors[n];
                        ///  如果分数高
                        if (mvpActorInKDAScore < actor.actorInfo.KDAScore)
                        {
                            mvpActorInKDAScore = actor.actorInfo.KDAScore;
                            mvpActorInMondy = actor.actorInfo.AllMoney;
                            mvpActorInfo = actor.actorInfo;
                        }
                        ///   如果分数相同，取获得总金钱最多的英雄
                        else if (mvpActorInKDAScore == actor.actorInfo.KDAScore && mvpActorInMondy < actor.actorInfo.AllMoney)
                        {
                            mvpActorInKDAScore = actor.actorInfo.KDAScore;
                            mvpActorInMondy = actor.actorInfo.AllMoney;
                            mvpActorInfo = actor.actorInfo;
                        }
                    }

                }

                if (mvpActorInfo != null)
                {
                    mvpActorInfo.MVP = true;
                }
            }

            // This flag is cleared on every call, whether or not an MVP was found.
            BattleServerLogicCtrl.shareRankInfo.mvp = false;
        }

        /// <summary>
        /// An MVP is chosen only when all three KDA weight rows and an owner-controlled actor
        /// exist, and only from the winning team; an Unknown result marks nobody. Separately,
        /// heroSoul receives the losing team's hero with the highest KDAScore, the first one on
        /// ties. It stays as passed in when the result is Unknown or that team is empty. Call
        /// CalcKDA first, since both picks read KDAScore.
        /// </summary>
        public void SetMVP(ref BattleActor heroSoul)
        {
            BaseConfig killSetting = CoreEntry.dataMgr.GetGameData<BaseConfig>(84);
            BaseConfig assistSetting = CoreEntry.dataMgr.GetGameData<BaseConfig>(85);
            BaseConfig deadSetting = CoreEntry.dataMgr.GetGameData<BaseConfig>(86);
            
            List<BattleActor> blueHeros = new List<BattleActor>();
            BattleDriver.Instance.CurrentBattle.BlueTeam.GetMembersByType(BattleActorType.BattleActorTypeHero, ref blueHeros);
            List<BattleActor> redHeros = new List<BattleActor>();
            BattleDriver.Instance.CurrentBattle.RedTeam.GetMembersByType(BattleActorType.BattleActorTypeHero, ref redHeros);
            
            // 有击杀，助攻，死亡设置,其中有一个没有，视为没有
            if (killSetting != null && assistSetting != null && deadSetting != null)
            {
                int killScore = killSetting.iValue;
                int assistCore = assistSetting.iValue;
                int dieScore = deadSetting.iValue;
                BattleActor myActor = BattleUitls.GetOwnerControlledActor();
                if (myActor != null)
                {
                    // 胜利方中选出MVP，无胜利方则不选
                    BattleTeamType teamType = BattleTeamType.InValid;
                    if (Result.ResultType == BattleResultType.BlueWin)
                    {
                        teamType = BattleTeamType.TeamType_Blue;
                    }
                    else if (Result.ResultType == BattleResultType.RedWin)
                    {
                        teamType = BattleTeamType.TeamType_Red;
                    }

                    if (teamType == BattleTeamType.TeamType_Blue)
                    {
                        SetMVP(blueHeros);
                    }
                    else if(teamType == BattleTeamType.TeamType_Red)
                    {
                        SetMVP(redHeros);
                    }
                   
                }
            }

            // 失败方中分数最高的英雄
            List<BattleActor> winActors = null;
            if (Result.ResultType == BattleResultType.BlueWin)
            {
                winActors = redHeros;
            }
            else if (Result.ResultType == BattleResultType.RedWin)
            {
                winActors = blueHeros;
            }
            
            if (winActors != null)
            {
                int mvpKdaScore = int.MinValue;
                for (int n = 0; n < winActors.Count; n++)
                {
                    BattleActor actor = winActors[n];
                    int deadCnt = (int)actor.actorInfo.RoleData.DeathNum;
                    int killCnt = (int)actor.actorInfo.RoleData.KillHeroNum;
                    int assistCnt = (int)actor.actorInfo.RoleData.AssistNum;
                    int kdaScore = actor.actorInfo.KDAScore;
                    
                    if (mvpKdaScore < kdaScore)
                    {
                        heroSoul = actor;
                        mvpKdaScore = kdaScore;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a PvpBattleStatistic from both teams' heroes and hands it to battleInfo. Camp
        /// slot 0 carries red with camp and team id 2, and slot 1 carries blue with id 1. iWinCamp
        /// uses the same ids, and any non-red result, Unknown included, is recorded as 1.
        /// </summary>
        private void SetPVCBattleStatistic(BattleActor heroSoul)
        {
            PvpBattleStatistic    battleStatistics = new PvpBattleStatistic();
            PlayerBattleInfoCS playerBattleInfo = RoleInfoCache.PlayerBattleInfo;

            // 设置 赢得那方
            if (Result.ResultType == BattleResultType.RedWin)
            {
                battleStatistics.iWinCamp = 2;
            }
            else
            {
                battleStatistics.iWinCamp = 1;
            }
            battleStatistics.iEndReason = (int)Result.BattleWinType;
            battleStatistics.iTime = (int)CoreEntry.uiMgr.DataRoot.gamePlayData.BattleTimeSec;
            // In PVC the type comes from the 1V1, 3V3 and 5V5 mode checks, and the first match
            // wins; if none matches, iPvpType is left unset. Other game types copy the play type
            // from the cached player battle info when it exists.
            if(MobaGameType.gameType == GameType.GameType_PVC)
            {
                if (BattleUitls.Is1V1Mode())
                {
                    battleStatistics.iPvpType = (int)PvpPlayType.PvpPlayType_1V1AI;
                }
                else if (BattleUitls.Is3V3Mode())
                {
                    battleStatistics.iPvpType = (int)PvpPlayType.PvpPlayType_3V3AI;
                }
                else if (BattleUitls.Is5V5PVCMode())
                {
                    battleStatistics.iPvpType = (int)PvpPlayType.PvpPlayType_5vsAI;
                }
            }
            else
            {
                if(playerBattleInfo != null)
                {
                    battleStatistics.iPvpType = playerBattleInfo.stPVPInfo.bPlayType;
                }
            }
            battleStatistics.iEndTime = 0;
            // iCampNum fixes the loop below at exactly two camps.
            battleStatistics.iCampNum = 2;
            
            List<BattleActor> blueHeros = new List<BattleActor>();
            BattleDriver.Instance.CurrentBattle.BlueTeam.GetMembersByType(BattleActorType.BattleActorTypeHero, ref blueHeros);
            List<BattleActor> redHeros = new List<BattleActor>();
            BattleDriver.Instance.CurrentBattle.RedTeam.GetMembersByType(BattleActorType.BattleActorTypeHero, ref redHeros);
            
            for (int i = 0; i < battleStatistics.iCampNum; i++)
            {
                List<BattleActor> tempHeroInfo = i == 0 ? redHeros : blueHeros;
                PvpCampStatistic campData = battleStatistics.astCampStatistic[i];
                if (i == 0)
                {
                    campData.iCampID = 2;
                }
                else
                {
                    campData.iCampID = 1;
                }
                campData.iPlayerNum = tempHeroInfo.Count;
                for (int j = 0; j < campData.iPlayerNum; j++)
                {
                    PvpPlayerStatistic heroBattleStatistics = campData.astPlayerStatistic[j];
                    ActorInfo actorInfo = tempHeroInfo[j].actorInfo;
                    // Only the first blue hero gets the local player's role id, and further down
                    // the player level and name; every other hero is written with 0.
                    if(i == 1 && j == 0)
                    {
                        heroBattleStatistics.ullRoleID = RoleInfoCache.playerID;
                    }
                    else
                    {
                        heroBattleStatistics.ullRoleID = 0;
                    }
                    
                    if(i == 0)
                    {
                        heroBattleStatistics.iTeamID = 2; // 红方默认为2
                    }
                    else
                    {
                        heroBattleStatistics.iTeamID = 1; // 蓝方默认为1
                    }
                    heroBattleStatistics.iHeroID = actorInfo.iRole;
                    heroBattleStatistics.iMoney = actorInfo.AllMoney;    // 剩余金币

                    heroBattleStatistics.iStatisticNum = (int)DataName.DataName_Total;

                    // Each counter is narrowed to ushort. In the default unchecked context, values
                    // above 65535 wrap, so damage of 70000 is stored as 4464.
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_Kill] = (ushort)actorInfo.RoleData.KillHeroNum;
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_Assist] = (ushort)actorInfo.RoleData.AssistNum;
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_KillDog] = (ushort)actorInfo.RoleData.KillDogNum;
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_Death] = (ushort)actorInfo.RoleData.DeathNum;
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_Money] = (ushort)actorInfo.AllMoney;
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_DoubleKill] = (ushort)actorInfo.DoubleKill;
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_TripleKill] = (ushort)actorInfo.TripleKill;
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_GodLike] = (ushort)actorInfo.GodLikeNum;
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_MaxKill] = (ushort)actorInfo.MaxKill;
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_Time] = (ushort)CoreEntry.uiMgr.DataRoot.gamePlayData.BattleTimeSec;
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_DamageToHero] = (ushort)actorInfo.Damage;
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_DamageTaken] = (ushort)actorInfo.BeDamaged;
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_KillMonster] = (ushort)actorInfo.RoleData.KillMonsterNum;
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_KillTower] = (ushort)actorInfo.RoleData.KillTowerNum;
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_FiveKill] = (ushort)(actorInfo.FiveKill);
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_FourKill] = (ushort)(actorInfo.FourKill);
                    // The MVP flag comes from SetMVP, so it is 0 for every hero unless that method
                    // ran.
                    heroBattleStatistics.StatisticData[(int)DataName.DataName_MVP] = (ushort)(actorInfo.MVP == true ? 1 : 0);
                    

                    // The hero soul entry is written only when a hero soul was chosen; otherwise
                    // it is left as constructed.
                    if (heroSoul != null)
                    {
                        heroBattleStatistics.StatisticData[(int)DataName.DataName_HeroSoul] = (ushort)(actorInfo.battleActor == heroSoul ? 1 : 0);
                    }

                    // Both talent slots are stored, and iSkillCnt counts only the nonzero ids.
                    // Example: a D talent with id 0 in F gives a count of 1 and a list of that id
                    // followed by 0.
                    if (JALBEREN.CoreEntry.gameContext.battleInfo.m_bIsOpenTalentSkill)
                    {
                        int spell1 = Moba.Skill.PlayerSkillProxy.Inst.GetPlayerSkillVirtualRoleId(actorInfo.battleActor, SpellSlot.TalentD);
                        int spell2 = Moba.Skill.PlayerSkillProxy.Inst.GetPlayerSkillVirtualRoleId(actorInfo.battleActor, SpellSlot.TalentF);
                        int iCnt = 0;
                        if (spell1 != 0)
                        {
                            iCnt++;
                        }
                        if (spell2 != 0)
                        {
                            iCnt++;
                        }
                        heroBattleStatistics.stRoleSkill.iSkillCnt = iCnt;
                        heroBattleStatistics.stRoleSkill.SkillList[0] = spell1;
                        heroBattleStatistics.stRoleSkill.SkillList[1] = spell2;
                    }
                    else
                    {
                        heroBattleStatistics.stRoleSkill.iSkillCnt = 0;
                    }

                    // Equipment ids are looked up in battleInfo by actor id and copied in order,
                    // with dwArmNum set to their count. With no data, both are left unset.
                    List<CSArmDataOne> armItemData = JALBEREN.CoreEntry.gameContext.battleInfo.GetArmDataByObjectID(tempHeroInfo[j].ActorId);
                    if (armItemData != null)
                    {
                        heroBattleStatistics.dwArmNum = (uint)armItemData.Count;
                        for (int k = 0; k < armItemData.Count; k++)
                        {
                            heroBattleStatistics.ArmList[k] = armItemData[k].dwArmID;
                        }
                    }

                    if(i == 1 && j == 0)
                    {
                        heroBattleStatistics.wPlayerLevel = CoreEntry.gameContext.roleInfo.MobaAllInfo.stRoleBase.wLevel;
                    }
                    else
                    {
                        heroBattleStatistics.wPlayerLevel = 0;
                    }
                    
                    heroBattleStatistics.wHeroLevel = actorInfo.RoleData.Level;
                }

                // Only the local player's name is copied, into the first blue name slot, and only
                // when it is shorter than 32 elements. All other name slots stay as constructed.
                campData.iNameNum = tempHeroInfo.Count;
                for (int j = 0; j < campData.iNameNum; j++)
                {
                    if(i == 1 && j == 0 && CoreEntry.gameContext.roleInfo.MobaAllInfo.stRoleBase.szName.Length < 32)
                    {
                        System.Array.Copy(CoreEntry.gameContext.roleInfo.MobaAllInfo.stRoleBase.szName, campData.aszRoleName[j], CoreEntry.gameContext.roleInfo.MobaAllInfo.stRoleBase.szName.Length);
                    }
                }
            }

            // The statistic is handed over only after every camp and hero entry is filled.
            CoreEntry.gameContext.battleInfo.SetPVCBattleStatistic(battleStatistics);
        }

        /// <summary>
        /// KDA scores, the MVP and the hero soul are computed only in 5v5 PVC mode, with CalcKDA
        /// before SetMVP because the picks read KDAScore. Other modes pass a null hero soul, so the
        /// statistic leaves that entry unset.
        /// </summary>
        public override void OnBattleFinished()
        {
            BattleActor heroSoul = null;

            if (BattleUitls.Is5V5PVCMode())
            {
                CalcKDA();
                SetMVP(ref heroSoul);
            }
            
            SetPVCBattleStatistic(heroSoul);
        }

        public override void OnSendBattleSVREndRequest(int winType)
        {
            // Only a client whose owner-controlled actor is on the winning team sends the end
            // request; losing clients, and any client when the result is Unknown, send nothing.
            if (Result.ResultType == BattleResultType.RedWin)
            {
                if (BattleUitls.GetOwnerControlledActor().Team.m_TeamType == BattleTeamType.TeamType_Red)
                {
                    NetSyncMessage.Inst.BattleSVREndRequest(winType);
                    LOGHelper.Log("OnSendBattleSVREndRequest 我是红方,我上报 我胜利，胜利类型：", winType.ToString());
                }
             
            }
            else if (Result.ResultType == BattleResultType.BlueWin)
            {
                if (BattleUitls.GetOwnerControlledActor().Team.m_TeamType == BattleTeamType.TeamType_Blue)
                {
                    NetSyncMessage.Inst.BattleSVREndRequest(winType);
                    LOGHelper.Log("OnSendBattleSVREndRequest 我是蓝方,我上报 我胜利，胜利类型：", winType.ToString());
                }
            }
            else if (Result.ResultType == BattleResultType.Unknown)
            {

            }
        }

        public override void OnRspBattleSVREnd(CSMatchEndNotify data)
        {
            // PVC battles return here without touching Result.
            if (MobaGameType.gameType == GameType.GameType_PVC)
            {
                // PVC模式不处理
                return;
            }

            Log.Warn($"OnRspBattleSVREnd 收到 胜利阵营方(1蓝,2红):{data.bWinner}，胜利类型：{data.iEndReason}");

            // A bWinner of 2 gives red the win; any other value gives blue the win.
            if (data.bWinner == 2)
            {
                Result.ResultType = BattleResultType.RedWin;

            }
            else
            {
                Result.ResultType = BattleResultType.BlueWin;
            }
            Result.BattleWinType = (BattleWinType)data.iEndReason;

            // Result is set before the base destruction and the statistics run, since both read
            // it.
            PlayBattleEndMovie();
            OnBattleFinished();
            // In PVP the result is also stored in BattleServerLogicCtrl and a finish request is
            // sent, after the local statistics are built.
            if (MobaGameType.gameType == GameType.PVP)
            {
                BattleServerLogicCtrl.PVPResult = Result;
                NetSyncMessage.Inst.FinishPVPReq(new CSFinishPvpBattleReq());
            }
        }

        #endregion
    #endregion
    }
}
