/*
 * Tallies each team's hero kills during a battle and shows a one-time victory or failure tip when
 * a team reaches a configured threshold, worded from the owner-controlled actor's side.
 * OnFixedUpdate drives the tally every frame. The four tip flags, cleared in OnInit, stop a tip
 * from repeating. The match end arrives through OnRspBattleSVREnd: it sets the shared Result from
 * the server data, passes the result and the server statistics to battleInfo, plays the base
 * destruction and switches the screen to OBResultFrame. Both the threshold and the tip wording
 * depend on MobaGameType.mainLandType.
 */
using JALBEREN;
using ZennoNo;
using UnityEngine;
using MobaResDBMeta;
using Moba.Skill;
using MOBAProtocol;

namespace Moba
{
    public class BattleOBMobaResultEvaluator : BattleResultEvaluator
    {
        /// <summary>
        /// These flags are for an owner on blue. One is raised when the owner's team reaches the
        /// tip threshold and the other when the enemy does, and each blocks its tip until OnInit
        /// clears it.
        /// </summary>
        private bool m_bMyTeamVictTips;
        private bool m_bEnemyVictTips;

        /// <summary>
        /// The same pair of guards, used when the owner is on red.
        /// </summary>
        private bool m_bMyTeamFailureTips;
        private bool m_bEnemyFailureTips;

        

        public BattleOBMobaResultEvaluator() : base()
        {
            

        }

        public override void OnInit(Battle battle)
        {
            // Base initialization runs first so that mBattle is in place before the tally reads
            // it.
            base.OnInit(battle);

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

            // Runs after the base update on every fixed frame; once a tip has shown, its flag
            // makes later calls harmless.
            OnKillHeroCnt();
        }

        #region 战斗提示，击杀人数

        public enum BattleTipsType
        {
            Victory = 0,        // 胜利
            Failure = 1,        // 失败
        }

        /// <summary>
        /// Victory uses string 11020 in the 1VIOB and 5VIOB modes and string 11023 in the double
        /// mode. Failure formats string 11021 with cnt in all three modes. Any other mode, or any
        /// other type value, shows nothing.
        /// </summary>
        void ShowBattleTips(int mode, int type, int cnt)
        {
            if(mode == (int)MobaResDBMeta.MainlandPlayType.MainlandPlayType_1VIOB
               || mode == (int)MobaResDBMeta.MainlandPlayType.MainlandPlayType_5VIOB)
            {
                if (type == (int)BattleTipsType.Victory)
                {
                    string str = CoreEntry.dataMgr.GetString(11020);
                    TipsMgr.ShowBattleTips(str);
                }
                else if(type == (int)BattleTipsType.Failure)
                {
                    string str = string.Format(CoreEntry.dataMgr.GetString(11021), cnt);
                    TipsMgr.ShowBattleTips(str);
                }
            }
            else if(mode == (int)MobaResDBMeta.MainlandPlayType.MainlandPlayType_5VIOBDouble)
            {
                if (type == (int)BattleTipsType.Victory)
                {
                    string str = CoreEntry.dataMgr.GetString(11023);
                    TipsMgr.ShowBattleTips(str);
                }
                else if (type == (int)BattleTipsType.Failure)
                {
                    string str = string.Format(CoreEntry.dataMgr.GetString(11021), cnt);
                    TipsMgr.ShowBattleTips(str);
                }
            }
            
        }

        /// <summary>
        /// Reads the kill target from a BaseConfig row chosen by mode: 49 for the double mode, 83
        /// for 1VIOB and 5VIOB, and 9 for every other mode. A missing row yields 0.
        /// </summary>
        int GetKillPlayerCNT()
        {
            int settingID = 9;
            if (MobaGameType.mainLandType == MobaResDBMeta.MainlandPlayType.MainlandPlayType_5VIOBDouble)
            {
                // 双排
                settingID = 49;
            }
            else if(MobaGameType.mainLandType == MobaResDBMeta.MainlandPlayType.MainlandPlayType_1VIOB
                  || MobaGameType.mainLandType == MobaResDBMeta.MainlandPlayType.MainlandPlayType_5VIOB)
            {
                // 单排 、 5V5
                settingID = 83;
            }

            BaseConfig configData = CoreEntry.dataMgr.GetGameData<BaseConfig>(settingID);
            if (configData != null)
            {
                return configData.iValue;
            }
            return 0;
        }

        /// <summary>
        /// Takes 5 off the kill target in the double mode and 3 off it in 1VIOB and 5VIOB; other
        /// modes return 0. Example: a target of 20 gives 15 in the double mode and 17 in 5VIOB. A
        /// missing config row gives 0 - 5 = -5, which the caller treats like 0, so no tip shows.
        /// </summary>
        int GetBattleTipsKillCnt()
        {
            int needKillHeroCnt = GetKillPlayerCNT();
            if(MobaGameType.mainLandType == MobaResDBMeta.MainlandPlayType.MainlandPlayType_5VIOBDouble)
            {
                // 双排
                return needKillHeroCnt - 5;
            }
            else if(MobaGameType.mainLandType == MobaResDBMeta.MainlandPlayType.MainlandPlayType_1VIOB
                   || MobaGameType.mainLandType == MobaResDBMeta.MainlandPlayType.MainlandPlayType_5VIOB)
            {
                // 单排 、 5V5
                return needKillHeroCnt - 3;
            }
            
            return 0;
        }

        void OnKillHeroCnt()
        {
            // Nothing is tallied until OnInit has supplied a battle.
            if (mBattle == null)
            {
                return;
            }

            uint blueKillHeroCnt = 0;
            var blueTeamHeroes = mBattle.BlueTeam.GetMembers<BattleHero>();
            if (blueTeamHeroes != null)
            {
                for (int i = 0; i < blueTeamHeroes.Count; i++)
                {
                    // Invalid heroes are left out of the team total.
                    if (!blueTeamHeroes[i].IsInvalid)
                    {
                        blueKillHeroCnt += blueTeamHeroes[i].actorInfo.RoleData.KillHeroNum;
                    }
                }
            }
            uint redKillHeroCnt = 0;
            var redTeamHeroes = mBattle.RedTeam.GetMembers<BattleHero>();
            if (redTeamHeroes != null)
            {
                for (int i = 0; i < redTeamHeroes.Count; i++)
                {
                    if (!redTeamHeroes[i].IsInvalid)
                    {
                        redKillHeroCnt += redTeamHeroes[i].actorInfo.RoleData.KillHeroNum;
                    }
                }
            }
            // 击杀英雄提示
            int needKillHeroCnt = GetBattleTipsKillCnt();
            // A threshold of zero or below turns the tips off entirely.
            if (needKillHeroCnt > 0)
            {
                BattleActor myActor = BattleUitls.GetOwnerControlledActor();
                // Tips are worded for the owner-controlled actor, so without a valid one no tip is
                // shown.
                if (myActor != null && !myActor.IsInvalid)
                {
                    if (myActor.Team.m_TeamType == BattleTeamType.TeamType_Blue)
                    {
                        // With the owner on blue, blue reaching the threshold gives the victory
                        // tip and red reaching it gives the failure tip, and both can show in the
                        // same frame. Example: with a threshold of 15, blue at 15 and red at 12
                        // shows only the victory tip.
                        if (blueKillHeroCnt >= needKillHeroCnt && !m_bMyTeamVictTips)
                        {
                            ShowBattleTips((int)MobaGameType.mainLandType, (int)BattleTipsType.Victory, needKillHeroCnt);
                            m_bMyTeamVictTips = true;
                        }
                        if (redKillHeroCnt >= needKillHeroCnt && !m_bEnemyVictTips)
                        {
                            ShowBattleTips((int)MobaGameType.mainLandType, (int)BattleTipsType.Failure, needKillHeroCnt);
                            m_bEnemyVictTips = true;
                        }
                    }
                    if (myActor.Team.m_TeamType == BattleTeamType.TeamType_Red)
                    {
                        // With the owner on red the wording flips: blue reaching the threshold
                        // shows the failure tip, and red reaching it shows the victory tip.
                        if (blueKillHeroCnt >= needKillHeroCnt && !m_bMyTeamFailureTips)
                        {
                            ShowBattleTips((int)MobaGameType.mainLandType, (int)BattleTipsType.Failure, needKillHeroCnt);
                            m_bMyTeamFailureTips = true;
                        }
                        if (redKillHeroCnt >= needKillHeroCnt && !m_bEnemyFailureTips)
                        {
                            ShowBattleTips((int)MobaGameType.mainLandType, (int)BattleTipsType.Victory, needKillHeroCnt);
                            m_bEnemyFailureTips = true;
                        }
                    }
                }
            }
        }

        #endregion
        #region 战斗结束

        void PlayBattleEndMovie()
        {
            // Without a battle camera the whole end sequence is skipped, including the base
            // destruction.
            if (BattleCamera.Instance == null)
            {
                return;
            }

            // A red win moves the camera to each blue base tower and destructs it. Any other
            // result, Unknown included, does the same to red's base towers. With several base
            // towers the camera ends on the last one in the list.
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

        public override void OnSendBattleSVREndRequest(int winType)
        {
            // This broadcast happens on every call, whatever the result.
            Messenger.Broadcast("Event_SetBattleEnd");
            if (Result.ResultType == BattleResultType.RedWin)
            {
                
                if (BattleUitls.GetOwnerControlledActor().Team.m_TeamType == BattleTeamType.TeamType_Red)
                {
                }
             
            }
            else if (Result.ResultType == BattleResultType.BlueWin)
            {
                if (BattleUitls.GetOwnerControlledActor().Team.m_TeamType == BattleTeamType.TeamType_Blue)
                {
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

            // A bWinner of 2 gives red the win; any other value gives blue the win.
            if (data.bWinner == 2)
            {
                Result.ResultType = BattleResultType.RedWin;

            }
            else
            {
                Result.ResultType = BattleResultType.BlueWin;
            }
            // Score holds the raw configured kill target from GetKillPlayerCNT, not the reduced
            // tip threshold.
            Result.Score              = GetKillPlayerCNT();
            Result.BattleWinType      = (BattleWinType)data.iEndReason;

            // The result and the server statistics reach battleInfo before the base destruction
            // and the result screen run.
            JALBEREN.CoreEntry.gameContext.battleInfo.EndBattleMatch(Result, data.stBattleStatistic);
            JALBEREN.CoreEntry.gameContext.battleInfo.EndPVP();
            
            PlayBattleEndMovie();
            OnBattleFinished();
            
            BattleUtils.ResultShowed();

            Messenger.Broadcast("GuideStop");
        }

        public override void OnBattleFinished()
        {
            base.OnBattleFinished();
            
            #region OBResultFrame

            // The panel swap runs only while OBResultFrame is not yet present, so a second finish
            // does not enable it again. The three in-game panels are disabled before the result
            // frame is enabled.
            if(UIManager.Instance.GetInterface("OBResultFrame")==null)
            {
                UIManager.Instance.DisableInterface("MiniMap", false);
                UIManager.Instance.DisableInterface("OBBattleInterPanel", false);
                UIManager.Instance.DisableInterface("GamePlayOB", false);

                UIManager.Instance.EnableInterface("OBResultFrame", 0, false);
            } 

            #endregion
        }

        #endregion
    }
}
