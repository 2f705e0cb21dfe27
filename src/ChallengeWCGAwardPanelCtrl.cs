/*
 * Shows the post-battle award panel for a challenge PVP match, reading the battle result and
 * finish response that BattleServerLogicCtrl holds statically, plus the player data in
 * RoleInfoCache. OnShow binds the leave button and calls ShowPanelInfo. ShowPanelInfo exits early
 * unless both results exist, decides win or lose from the local team, and fills the name, play
 * type, map, money, experience and honor fields through small setters that tolerate null.
 * ShowHornor also writes the new honor value back into RoleInfoCache, so showing the panel updates
 * that cache.
 */
using UnityEngine;
using Moba;
using JALBEREN;
using MOBAProtocol;

public class ChallengeWCGAwardPanelCtrl :BaseUI 
{
    public GameObject leftBtn;
    public PlayerHeadCtrl m_userHead;
    public GameObject m_win;
    public GameObject m_lose;
    public UISlider m_expPrecent;

    public UILabel m_userName;
    public UILabel m_playType;
    public UILabel m_mapName;
    public UILabel m_currentExp;
    public UILabel m_addTotalMoney;
    public UILabel m_alreadyPassLabel;
    public UILabel HornorLb;

    /// <summary>
    /// Set on each ShowPanelInfo from GetMyBattleResult; it decides which of the win and lose
    /// objects is visible and whether the already-passed label appears.
    /// </summary>
    private BattleWinOrLose winFlag;

    public override void OnShow(object param = null)
    {

        base.OnShow(param);
        // Rebound on every show and cleared in OnHide, so the handler does not outlive the visible
        // panel.
        UIEventListener.Get(leftBtn).onClick = LeftPvpBattle;
        ShowPanelInfo();
    }

    public override void OnHide(bool isDestroy = false)
    {
        UIEventListener.Get(leftBtn).onClick = null;
        base.OnHide(isDestroy);
    }


    private void LeftPvpBattle(GameObject btn)
    {
        // Closes the result frame, then loads the main menu scene, passing MenuGotoChallengePanel
        // as the scene-utils type for that transition.
        JALBEREN.CoreEntry.uiMgr.DisableInterface("ResultFrameGameServerChallenge");
        JALBEREN.CoreEntry.transActionMgr.ChangeScene(JALBEREN.SceneType.Mainmenu, "mainmenu",
            false, true, SceneUtilsType.MenuGotoChallengePanel);
    }

    private void ShowHornor()
    {
        // Copies the honor from the finish response into the role cache before the lookup, so
        // later readers of RoleInfoCache see the post-battle value; finishPvpBattleRes must not be
        // null here.
        RoleInfoCache.PvpAchievementInfo.dwHonor = BattleServerLogicCtrl.finishPvpBattleRes.stAchievementInfo.dwHonor;
        var honorDescGameData = JALBEREN.CoreEntry.dataMgr.GetGameData<DataKey1, MobaResDBMeta.HonorDesc>();
        if (honorDescGameData != null)
        {
            var honorDescDic = honorDescGameData.dataTable;
            // Scans honor tiers in dictionary order and stops at the first whose inclusive range
            // holds the value; for example, honor 1200 matches a tier of 1000 to 1499. If no tier
            // matches, the label keeps its previous text.
            foreach (var key in honorDescDic.Keys)
            {
                var item = honorDescDic[key];
                uint cur = RoleInfoCache.PvpAchievementInfo.dwHonor;
                if (RoleInfoCache.PvpAchievementInfo.dwHonor <= item.dwScoreuplimit && RoleInfoCache.PvpAchievementInfo.dwHonor >= item.dwScoredownlimit)
                {
                    if(HornorLb != null)
                    {
                        // The text is the tier name, a colon, the raw honor number, then the tier
                        // description in parentheses.
                        HornorLb.text = GameDataMgr.GetDBString(item.szHonorname) + ":" +
                                        RoleInfoCache.PvpAchievementInfo.dwHonor + "(" + GameDataMgr.GetDBString(item.szDescription) + ")";
                    }                    
                    break;
                }
            }
        }
    }

    private void ShowPanelInfo()
    {
        // If either static result is missing, the panel is left as it was and only a log is
        // written.
        if (BattleServerLogicCtrl.PVPResult == null || null == BattleServerLogicCtrl.finishPvpBattleRes)
        {
            if (BattleServerLogicCtrl.PVPResult == null)
            {
                LOGHelper.Log("BattleServerLogicCtrl.PVPResult == null");
            }
            if (null == BattleServerLogicCtrl.finishPvpBattleRes)
            {
                LOGHelper.Log("BattleServerLogicCtrl.finishPvpBattleRes == null");
            }
            return;
        }

        int playerExpLimit = 0;
        int moneyLimit = 0;
        var battleGameParamDescGameData = JALBEREN.CoreEntry.dataMgr.GetGameData<DataKey1, MobaResDBMeta.BattleGameParamDesc>();
        if (battleGameParamDescGameData != null)
        {
            var battleGameParamDescDic = battleGameParamDescGameData.dataTable;
            // Only the first row of the parameter table is read, because the loop breaks at once;
            // with an empty or missing table both limits stay 0.
            foreach (var kvp in battleGameParamDescDic)
            {
                moneyLimit = kvp.Value.iMoneyLimit;
                playerExpLimit = kvp.Value.iPlayerExpLimit;
                break;
            }
        }
        Moba.BattleResult result = BattleServerLogicCtrl.PVPResult;
        BattleWinOrLose myResult = GetMyBattleResult(result);
        winFlag = myResult;
        MOBAProtocol.CSFinishPvpBattleRes finishPbpBattleRes = BattleServerLogicCtrl.finishPvpBattleRes;
        MOBAProtocol.PvpAchievementInfoCS pvpAchievementInfo = RoleInfoCache.PvpAchievementInfo;
        // The rank description is looked up from the player's rank experience; a null result ends
        // the method after the main fields are filled.
        MobaResDBMeta.PVPRankDesc curRankDesc = BattleServerLogicCtrl.GetCurRankDesc(pvpAchievementInfo.iRankExp);

        SetGameObjectActive(m_win, winFlag == BattleWinOrLose.Win);
        SetGameObjectActive(m_lose, winFlag == BattleWinOrLose.Lose);
        if (winFlag == BattleWinOrLose.Win)
        {
            //添加播放特效
            UIPlayFX.OnShowBaseLocPos(this.gameObject, "moba/Prefabs/UI/FXEffects/FX_youxianglingqu");
        }
        if (null != m_userHead)
        {
            m_userHead.UpdatePlayerHeadByOpenID(RoleInfoCache.playerBase.ullRoleID);
        }
        m_userName.SetTextWithoutLanguageTranslate(GameDataMgr.GetDBString(RoleInfoCache.playerBase.szName, true));
        Moba.UIGlobalMethods.MakeNameLableFixed(m_userName);
        if (finishPbpBattleRes != null)
        {
            var playTypeStr = "";
            // bPlayType is cast to the table's play type enum; any value that ShowPlayType does
            // not handle leaves the play type label unchanged.
            ShowPlayType((MobaResDBMeta.MainlandPlayType)finishPbpBattleRes.bPlayType);
            SetUILabelText(m_addTotalMoney, "+" + finishPbpBattleRes.iAddMoney);
            SetUILabelText(m_mapName, LevelDataBase.GetMapName(finishPbpBattleRes.wMainlandID));
            ShowCurrentExp();
            ShowHornor();
            // A win with no money added shows the already-passed label; a loss or a positive
            // reward hides it.
            if (winFlag == BattleWinOrLose.Win && finishPbpBattleRes.iAddMoney <= 0)
            {
                m_alreadyPassLabel.gameObject.SetActive(true);
            }
            else
            {
                m_alreadyPassLabel.gameObject.SetActive(false);
            }
        }



        if (null == curRankDesc)
        {
            LOGHelper.Log("CombatBonusCtrl.curRankDesc is null");
            return;
        }

        LOGHelper.Log("ShowPanelInfo:VipCfgDesc vipdec");
        // The VIP row is keyed by the player's VIP level; when it is absent, both additions
        // default to 0.
        MobaResDBMeta.VipCfgDesc preVipDesc = JALBEREN.CoreEntry.dataMgr.GetGameData<MobaResDBMeta.VipCfgDesc>(RoleInfoCache.playerBase.wVipLevel);
        int prePvpRankGradeAddition = 0;
        int prePvpRankGradeMoneyAddition = 0;
        if (null != preVipDesc)
        {
            prePvpRankGradeAddition = preVipDesc.iPvpMoneyIncrease;
            prePvpRankGradeMoneyAddition = preVipDesc.iPvpMoneyIncrease;
        }
        uint level_mine = RoleInfoCache.playerBase.wLevel;
        int rankGradeAddition = curRankDesc.iPVPMoneyLimit;
    }

    /// <summary>
    /// Returns Win only when the local team colour matches the winning colour; any other result
    /// type, or a team type that is neither red nor blue, counts as Lose.
    /// </summary>
    private BattleWinOrLose GetMyBattleResult(Moba.BattleResult result)
    {
        if (JALBEREN.CoreEntry.gameContext.battleTeamType == BattleTeamType.TeamType_Red)
        {
            //如果我方是红方并且结果是红方win说明胜利，否则都是失败
            if (result.ResultType == BattleResultType.RedWin)
            {
                return BattleWinOrLose.Win;
            }
        }
        else if (JALBEREN.CoreEntry.gameContext.battleTeamType == BattleTeamType.TeamType_Blue)
        {
            //如果我方是篮方并且结果是篮方win说明胜利，否则都是失败
            if (result.ResultType == BattleResultType.BlueWin)
            {
                return BattleWinOrLose.Win;
            }
        }
        return BattleWinOrLose.Lose;
    }

    private bool SetGameObjectActive(GameObject _object, bool _isActive)
    {
        if (null != _object)
        {
            _object.SetActive(_isActive);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Toggles only the label component, not its GameObject, and returns false for a null label.
    /// </summary>
    private bool SetUILabelEnable(UILabel _label, bool _isEnable)
    {
        if (null != _label)
        {
            _label.enabled = _isEnable;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Null labels are ignored, so callers can pass optional inspector fields directly.
    /// </summary>
    private bool SetUILabelText(UILabel _label, string _text)
    {
        if (null != _label)
        {
            _label.text = _text;
        }
        return false;
    }

    /// <summary>
    /// Collapses the variants of each mode into one team-size string: 1v1 covers practice and
    /// formal, 3v3 adds casual, and 5v5 covers formal and casual.
    /// </summary>
    private void ShowPlayType(MobaResDBMeta.MainlandPlayType _playType)
    {
        if (_playType == MobaResDBMeta.MainlandPlayType.Type_PKMode_1V1_Practice || _playType == MobaResDBMeta.MainlandPlayType.Type_PKMode_1V1_Formal)
        {
            SetUILabelText(m_playType, "1v1");
        }
        else if (_playType == MobaResDBMeta.MainlandPlayType.Type_PKMode_3V3_Practice || _playType == MobaResDBMeta.MainlandPlayType.Type_PKMode_3V3_Formal
            || _playType == MobaResDBMeta.MainlandPlayType.Type_PKMode_3V3_Casual)
        {
            SetUILabelText(m_playType, "3v3");
        }
        else if (_playType == MobaResDBMeta.MainlandPlayType.Type_PKMode_5V5_Formal || _playType == MobaResDBMeta.MainlandPlayType.Type_PKMode_5V5_Casual)
        {
            SetUILabelText(m_playType, "5v5");
        }
    }

    private void ShowCurrentExp()
    {
        // The level row must exist for the current level; otherwise the error is logged and the
        // exp label and slider keep their old values.
        var playerlevelDesc = JALBEREN.CoreEntry.dataMgr.GetGameData<MobaResDBMeta.PlayerLevelDesc>(RoleInfoCache.playerBase.wLevel);
        if (null == playerlevelDesc)
        {
            LOGHelper.LogError("WCGAwardPanelCtrl [ShowCurrentExp] levelDesc is null: RoleInfoCache.playerBase.wLevel = " + RoleInfoCache.playerBase.wLevel);
            return;
        }
        ulong playerExp = RoleInfoCache.playerBase.ullExp;
        ulong playerExpMax = RoleInfoCache.PlayerRoleExpMax;
        MobaResDBMeta.BaseConfig maxLvCfg = JALBEREN.CoreEntry.dataMgr.GetGameData<MobaResDBMeta.BaseConfig>(6/*MAX_PLAYER_LEVEL*/);
        int maxLv = maxLvCfg.iValue;

        if (m_currentExp != null)
        {
            m_currentExp.color = Color.white;
        }
        // At or above the configured max level the bar is shown full, with both values taken from
        // the row at maxLv - 1; for example, with maxLv 30 a level 30 player sees that row's
        // dwNeedExp over itself and a slider of 1.
        if (RoleInfoCache.playerBase.wLevel >= maxLv)
        {
            MobaResDBMeta.PlayerLevelDesc maxLvDesc = JALBEREN.CoreEntry.dataMgr.GetGameData<MobaResDBMeta.PlayerLevelDesc>(maxLv - 1);

            if (null != maxLvDesc)
            {
                playerExpMax = maxLvDesc.dwNeedExp;
                playerExp = playerExpMax;
            }
        }
        SetUILabelText(m_currentExp, playerExp + "/" + playerExpMax);

        if (null != m_expPrecent)
        {
            // The slider value is current over required experience; for example, 450 of 900 gives
            // 0.5.
            m_expPrecent.value = (float)playerExp / (float)playerExpMax;
        }

    }
}
