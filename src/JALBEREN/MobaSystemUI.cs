/*
 * Declares one flat set of public string constants for UI panels, dialogs, tips, in-battle
 * overlays, guide steps and list-item templates. Most entries are a pair: a short identifier
 * string, then a constant ending in PrefabPath that holds a slash-separated path with no file
 * extension, usually rooted at "moba/Prefabs". Some paths have no identifier, some identifiers
 * differ from the last segment of their path, and a few paths are shared by two identifiers. There
 * are no methods, no mutable state and no call order. Every member is a const, so its value is
 * compiled into each place that uses it, and a change takes effect only once those places are
 * rebuilt.
 */
using System;

namespace JALBEREN {
    /// <summary>
    /// The class holds only const strings, which C# makes implicitly static, so they are read as
    /// MobaSystemUI.Name. It has no declared constructor, so an instance can be created, but an
    /// instance carries no data of its own.
    /// </summary>
    public class MobaSystemUI {
        /// <summary>
        /// In this pair the identifier value equals the last path segment, "MainUI". That match is
        /// not a rule across the class: several later pairs break it, so an identifier cannot be
        /// derived from its path by taking the final segment.
        /// </summary>
        public const string UI_MainEntry = "MainUI";
        public const string UI_MainEntryPrefabPath = "moba/Prefabs/UI01/MainUI/MainUI";

        public const string UI_AppStoreScore = "AppStoreScore";

        /// <summary>
        /// The identifier is "AppStoreScore" while the prefab file is "AppStoreScoreDlg". Trimming
        /// the path therefore does not give the identifier, and both constants must be kept and
        /// edited together.
        /// </summary>
        public const string UI_AppStoreScorePrefabPath =
            "moba/Prefabs/UI01/MainUI/AppStoreScoreDlg";

        public const string UI_Money = "Money";
        /// <summary>
        /// The identifier "Money" has no textual link to the prefab "Topbar01". Moving or renaming
        /// that prefab changes only this path constant; the identifier stays the same.
        /// </summary>
        public const string UI_MoneyPrefabPath = "moba/Prefabs/UI01/TopBar/Topbar01";

        public const string UI_VersionUpdate = "VersionUpdate";
        /// <summary>
        /// This path goes through the "UI" folder, while the main entry above goes through "UI01".
        /// Both subtrees appear throughout the class, so moving either folder means editing each
        /// constant that begins with that prefix.
        /// </summary>
        public const string UI_VersionUpdatePrefabPath = "moba/Prefabs/UI/Update/VersionUpdate";

        public const string UI_Loading = "Loading";
        public const string UI_LoadingPrefabPath = "moba/Prefabs/UI/Loading/Loading";

        public const string UI_Login = "Login";
        /// <summary>
        /// Login prefabs sit under a third subtree, "moba/Prefabs/LoginUI", beside "UI" and "UI01".
        /// </summary>
        public const string UI_LoginPrefabPath = "moba/Prefabs/LoginUI/LoginInterface02";

        public const string UI_UpdatePanelTips = "UpdatePanelTips";
        /// <summary>
        /// The same path string appears again in UI_ResouceUpdatePrefabPath. Two identifiers,
        /// "UpdatePanelTips" and "ResourceUpdate", therefore name one prefab, and changing this
        /// constant leaves the other one untouched.
        /// </summary>
        public const string UI_UpdatePanelTipsPrefabPath = "moba/Prefabs/LoginUI/UpdatePanelTips";

        public const string UI_LoginModifyNamePanel = "LoginModifyNamePanel";

        /// <summary>
        /// The identifier "LoginModifyNamePanel" points at a prefab named "WelcomeNewPlayer" in a
        /// loading folder. Neither the folder nor the file name can be guessed from the identifier.
        /// </summary>
        public const string UI_LoginModifyNamePanelPrefabPath =
            "moba/Prefabs/UI01/loading/WelcomeNewPlayer";

        public const string UI_PVPSelectPanel = "PVPSelectPanel";

        public const string UI_PVPSelectPanelPrefabPath =
            "moba/Prefabs/UI01/PVPSystem/PVPmode";

        public const string UI_PVPRoomWaitPanel = "PVPRoomWait";

        public const string UI_PVPRoomWaitPanelPrefabPath =
            "moba/Prefabs/UI/PVPSystem/PVPRoomWait";

        /// <summary>
        /// Here the "UI_" prefix is part of the string value itself, not only the constant's name.
        /// So any comparison against this identifier must include that prefix, which is not the
        /// case for pairs like "MainUI".
        /// </summary>
        public const string UI_PVPTeamPanel = "UI_PVPTeamPanel";

        public const string UI_PVPTeamPanelPrefabPath =
            "moba/Prefabs/UI01/PVPSystem/PVPInvite";

        /// <summary>
        /// The identifier value "UI_TeamInvite" is shorter than the constant name
        /// UI_PVPTeamInvitePanel, and the prefab file is "teaminvited". None of the three can be
        /// derived from another.
        /// </summary>
        public const string UI_PVPTeamInvitePanel = "UI_TeamInvite";

        public const string UI_PVPTeamInvitePanelPrefabPath =
            "moba/Prefabs/UI01/PVPSystem/teaminvited";

        public const string UI_PVPMapIntroduce = "PVPMapIntroduce";

        public const string UI_PVPMapIntroducePrefabPath =
            "moba/Prefabs/UI/PVPSystem/PVPMapIntroduce";

        public const string UI_PVPHeroSelectPanel = "UI_PVPHeroSelect";

        /// <summary>
        /// The hero-select and skin dialogs (below) both resolve under UI01/PVPSystem, while the
        /// map introduction above resolves under UI/PVPSystem. The same system is split across the
        /// two subtrees.
        /// </summary>
        public const string UI_PVPHeroSelectPanelPrefabPath =
            "moba/Prefabs/UI01/PVPSystem/PVPHeroSelect";

        public const string UI_PVPHeroSkinDlg = "UI_PVPHeroSkinDlg";

        public const string UI_PVPHeroSkinDlgPrefabPath =
            "moba/Prefabs/UI01/PVPSystem/PVPHeroSkinDlg";

        public const string UI_PVPRoomTips = "PVPRoomTips";
        public const string UI_PVPRoomTipsPrefabPath = "moba/Prefabs/UI/PVPSystem/PVPRoomTips";

        public const string UI_TeamRoomPanel = "TeamRoomPanel";
        public const string UI_TeamRoomPanelPrefabPath = "moba/Prefabs/UI/TeamRoom/TeamRoomPanel";

        public const string UI_BagPanel = "BagPanel";
        /// <summary>
        /// The bag panel and the bag sell panel below share the "UI01/Bag" folder. The bag
        /// item-slot template near the shop items also lives there.
        /// </summary>
        public const string UI_BagPanelPrefabPath = "moba/Prefabs/UI01/Bag/Bag";

        public const string UI_BagSellPanel = "BagSellPanel";
        public const string UI_BagSellPanelPrefabPath = "moba/Prefabs/UI01/Bag/BagSellPanel";

        public const string UI_GamePlay = "GamePlay";
        public const string UI_GamePlayPrefabPath = "moba/Prefabs/UI01/GamePlay/GamePlay";

        public const string UI_GamePlayArena = "GamePlayArena";

        /// <summary>
        /// The identifier "GamePlayArena" maps to the prefab "GamePlayArenanew" in the OffLineArena
        /// folder. The offline arena panels further down use the same folder.
        /// </summary>
        public const string UI_GamePlayArenaPrefabPath =
            "moba/Prefabs/UI01/OffLineArena/GamePlayArenanew";

        public const string UI_OBBattleInterPanel = "OBBattleInterPanel";

        /// <summary>
        /// Spectator (OB) prefabs live in the "guanzhan" folder. This constant,
        /// UI_OBResultFramePrefabPath and UI_OBMainPrefabPath all resolve there.
        /// </summary>
        public const string UI_OBBattleInterPanelPrefabPath =
            "moba/Prefabs/UI01/guanzhan/OBBattleInterPanel";

        public const string UI_GamePlayOB = "GamePlayOB";
        public const string UI_GamePlayOBPrefabPath = "moba/Prefabs/UI01/GamePlay/GamePlayOB";

        public const string UI_DebugAttrib = "DebugAttrib";
        public const string UI_DebugAttribPrefabPath = "moba/Prefabs/UI/GamePlay/DebugAttrib";

        public const string UI_CameraPanel = "CameraPanel";
        public const string UI_CameraPanelPrefabPath = "moba/Prefabs/UI/CameraPanel";

        public const string UI_ResultFrame = "ResultFrame";
        /// <summary>
        /// The result frame and the result title frame below both live under UI01/Result. The
        /// record and death frames that follow use UI/Result instead.
        /// </summary>
        public const string UI_ResultFramePrefabPath = "moba/Prefabs/UI01/Result/ResultFrame";

        public const string UI_OBResultFrame = "OBResultFrame";
        public const string UI_OBResultFramePrefabPath = "moba/Prefabs/UI01/guanzhan/OBResultFrame";

        public const string UI_ResultTitleFrame = "ResultTitleFrame";
        public const string UI_ResultTitleFramePrefabPath = "moba/Prefabs/UI01/Result/ResultTitleFrame";

        public const string UI_PvpResultRecord = "PvpResultRecord";
        public const string UI_PvpResultRecordPrefabPath = "moba/Prefabs/UI/Result/PvpResultRecord";

        public const string UI_DieFrame = "DieFrame";
        public const string UI_DieFramePrefabPath = "moba/Prefabs/UI/Result/DieFrame";

        public const string UI_Expcetion = "ExceptionShow";
        /// <summary>
        /// The constant names use the spelling "Expcetion", while the string values use
        /// "Exception". Searches must use the constant name as it stands to find the places that
        /// use it.
        /// </summary>
        public const string UI_ExpcetionPrefabPath = "moba/Prefabs/UI/Exception/ExceptionShow";

        public const string UI_TransparentTips = "TransparentTips";
        /// <summary>
        /// This path is also the value of UI_DropItemTipsPrefabPath below, so "TransparentTips" and
        /// "DropItemTips" open the same prefab under different identifiers.
        /// </summary>
        public const string UI_TransparentTipsPrefabPath = "moba/Prefabs/UI/Tips/TransparentTips";

        public const string UI_BattleTips = "BattleTips";
        public const string UI_BattleTipsPrefabPath = "moba/Prefabs/UI/GamePlay/BattleTips";

        public const string UI_DropItemTips = "DropItemTips";
        /// <summary>
        /// The value is identical to UI_TransparentTipsPrefabPath. Only the identifier
        /// "DropItemTips" sets this entry apart, so editing one path constant does not move the
        /// other.
        /// </summary>
        public const string UI_DropItemTipsPrefabPath = "moba/Prefabs/UI/Tips/TransparentTips";

        public const string UI_SysTips = "SysTips";
        public const string UI_SysTipsPrefabPath = "moba/Prefabs/UI/Tips/SysTips";

        public const string UI_PVPHerosListPanel = "Heroslist";
        /// <summary>
        /// The identifier "Heroslist" keeps the lowercase "l" of its prefab name. With an ordinal,
        /// case-sensitive string comparison, "HerosList" would not match it.
        /// </summary>
        public const string UI_PVPHerosListPanelPrefabPath = "moba/Prefabs/UI01/HeroList/Heroslist";

        public const string UI_PVPHeroDetailPanel = "PVPHeroDetailPanel";

        /// <summary>
        /// The detail panel identifier "PVPHeroDetailPanel" maps to the prefab "HeroInfo01" in the
        /// HeroInfo folder, not to a PVPSystem folder.
        /// </summary>
        public const string UI_PVPHeroDetailPanelPrefabPath =
            "moba/Prefabs/UI01/HeroInfo/HeroInfo01";

        public const string UI_HeroSkillPanel = "HeroSkillPanel";
        public const string UI_HeroSkillPanelPrefabPath = "moba/Prefabs/UI/HeroMgr/HeroSkillPanel";

        /// <summary>
        /// This is a folder prefix under "UITexture", not a prefab path, and it ends with a slash
        /// so a file name can be appended directly. For example, appending "name" gives
        /// "UITexture/Rank/name". Appending to a value without the trailing slash would merge the
        /// folder and file names.
        /// </summary>
        public const string UI_PVPRankPath = "UITexture/Rank/";

        /// <summary>
        /// This path has no matching identifier constant; only the prefab location is declared for
        /// the bubble panel.
        /// </summary>
        public const string UI_BubblePanelPrefabPath = "moba/Prefabs/UI/BuyGold/BubblePanel";

        /// <summary>
        /// This path has no identifier either. It reuses the sign-in award folder for an item tip
        /// prefab.
        /// </summary>
        public const string UI_ItemTipPanelPrefabPath =
            "moba/Prefabs/UI01/SignInAwardPanelnew/SignItemInfo";

        /// <summary>
        /// This path and the next one point into "UI/AtlasNew", not "moba/Prefabs". They name icon
        /// atlases for hero heads and items, not panel prefabs.
        /// </summary>
        public const string UI_HeroHeadPath = "UI/AtlasNew/Moba_HeroIcon/HeroHeadIcon";
        public const string UI_ItemIconPath = "UI/AtlasNew/ItemIcon/ItemIcon";

        public const string UI_TaskPanel = "TaskPanelnew";
        /// <summary>
        /// The identifier "TaskPanelnew" matches the prefab's last segment, including the trailing
        /// "new".
        /// </summary>
        public const string UI_TaskPanelPrefabPath = "moba/Prefabs/UI01/missionpanel/TaskPanelnew";

        public const string UI_TaskAwardDiamonPanel = "MissionComplete02";

        /// <summary>
        /// The identifier "MissionComplete02" names this prefab under the UI subtree.
        /// UI_TaskAwardPanel2PrefabPath holds the identical string, so both constants locate the
        /// same asset.
        /// </summary>
        public const string UI_TaskAwardDiamonPanelPrefabPath =
            "moba/Prefabs/UI/MissionSystem/MissionComplete02";

        public const string UI_TaskAwardPanel = "MissionComplete01";

        /// <summary>
        /// The "01" award prefab sits under UI01/MissionSystem, while the "02" and "03" prefabs sit
        /// under UI/MissionSystem. The numbered variants are split across the two subtrees.
        /// </summary>
        public const string UI_TaskAwardPanelPrefabPath =
            "moba/Prefabs/UI01/MissionSystem/MissionComplete01";

        //赛季奖励
        public const string UI_TaskAwardPanel2PrefabPath =
            "moba/Prefabs/UI/MissionSystem/MissionComplete02";

        //解决联盟战奖章问题
        public const string UI_TaskAwardPanel3PrefabPath =
            "moba/Prefabs/UI/MissionSystem/MissionComplete03";

        public const string UI_ActiveTaskWeekRandomGiftDetail = "ActiveTaskWeekRandomGiftDetail";

        /// <summary>
        /// The weekly random-gift detail lives in UI01/missionpanel, while the plain random-gift
        /// detail below lives in UI/MissionSystem. Their folders are not parallel even though their
        /// names are.
        /// </summary>
        public const string UI_ActiveTaskWeekRandomGiftDetailPrefabPath =
            "moba/Prefabs/UI01/missionpanel/ActiveTaskWeekRandomGiftDetail";

        public const string UI_ActiveTaskRandomGiftDetail = "ActiveTaskRandomGiftDetail";

        public const string UI_ActiveTaskRandomGiftDetailPrefabPath =
            "moba/Prefabs/UI/MissionSystem/ActiveTaskRandomGiftDetail";

        public const string UI_ActiveTaskGritTips = "ActiveTaskGritTips";

        public const string UI_ActiveTaskGritTipsPrefabPath =
            "moba/Prefabs/UI/MissionSystem/ActiveTaskGritTips";

        public const string UI_NewTaskTips = "NewTaskTips";

        public const string UI_NewTaskTipsPrefabPath =
            "moba/Prefabs/UI/MissionSystem/NewTaskTips";

        // 商店
        public const string UI_ShopPanelDialog = "ShopPanelDialog";

        /// <summary>
        /// The identifier "ShopPanelDialog" points at the prefab "ShopTZArenaTips". The file name
        /// gives no hint of the identifier.
        /// </summary>
        public const string UI_ShopPanelDialogPrefabPath =
            "moba/Prefabs/UI/Shop/ShopTZArenaTips";

        public const string UI_ShopTZArenaPanel = "TZShopPanel";

        public const string UI_ShopTZArenaPanelPrefabPath =
            "moba/Prefabs/UI/Shop/ShopTZArenaPanel";

        /// <summary>
        /// In this pair the path constant comes before its identifier UI_ShopSellPanel. Const
        /// declaration order has no effect on the values, but readers looking for pairs should
        /// check both directions.
        /// </summary>
        public const string UI_ShopSellPanelPrefabPath =
            "moba/Prefabs/UI/Shop/ShopTZArenaSaleTips";

        public const string UI_ShopSellPanel = "ShopSellPanel";

        // 签到Panel
        public const string UI_SevenAwardPanel = "Day7Login";

        /// <summary>
        /// The identifier "Day7Login" resolves to "Day7Login01" in the UI01/Notice folder.
        /// </summary>
        public const string UI_SevenAwardPanelPrefabPath =
            "moba/Prefabs/UI01/Notice/Day7Login01";

        public const string UI_TempAppPanel = "TempAppPanel";
        public const string UI_TempAppPanelPrefabPath = "moba/Prefabs/UI/Siign/TempAppPanel";

        public const string UI_SignPanel = "SignPanel";

        public const string UI_SignPanelPrefabPath =
            "moba/Prefabs/UI01/SignInAwardPanelnew/SignPanelnew";

        public const string UI_NewSignPanel = "newSignPanel";

        /// <summary>
        /// This constant's name carries the doubled prefix UI_UI_, so it does not follow the
        /// pattern of identifier name plus "PrefabPath". A search for UI_NewSignPanelPrefabPath
        /// finds nothing.
        /// </summary>
        public const string UI_UI_NewSignPanelPrefabPath =
            "moba/Prefabs/UI01/Notice/SignPanelfor7D";

        public const string UI_SignHeroPanel = "SignHeroPanel";

        /// <summary>
        /// The sign hero identifier reuses the hero detail prefab from the HeroMgr folder. No
        /// constant here declares a separate sign-specific prefab.
        /// </summary>
        public const string UI_SignHeroPanelPrefabPath =
            "moba/Prefabs/UI/HeroMgr/HeroDetailPanel";

        public const string UI_RulePanel = "RulePanel";

        public const string UI_RulePanelPrefabPath =
            "moba/Prefabs/UI01/Rule/RulePanel";

        // GM工具

        public const string UI_GMBtn = "ConsoleMenu";
        /// <summary>
        /// The console constants are rooted at "Prefab/newui/Console", outside the "moba/Prefabs"
        /// tree used almost everywhere else. A change to the moba root would not affect them.
        /// </summary>
        public const string UI_GMBtnPrefabPath = "Prefab/newui/Console/ConsoleMenu";

        public const string UI_GMPanel = "ConsoleFrame";
        public const string UI_GMPanelPrefabPath = "Prefab/newui/Console/ConsoleFrame";

        public const string UI_GMExpPanel = "ConsoleExp";
        public const string UI_GMExpPanelPrefabPath = "Prefab/newui/Console/ConsoleExp";

        public const string UI_GMOpenTest10V10 = "GMOpenTest10V10";

        /// <summary>
        /// Unlike the console menu, frame and exp panels above, this GM prefab sits under
        /// "moba/Prefabs/UI01/GM".
        /// </summary>
        public const string UI_GMOpenTest10V10PrefabPath =
            "moba/Prefabs/UI01/GM/GMOpenTest10V10";

        public const string UI_MessageBox = "MessageBox";
        public const string UI_MessageBoxPrefabPath = "moba/Prefabs/UI01/MessageBox/MessageBox";

        /// <summary>
        /// This identifier constant's name has no underscore after "UI", and its value
        /// "ShopPanelInBattle" matches the last segment of the path below.
        /// </summary>
        public const string UIGameShopping = "ShopPanelInBattle";

        public const string UIGameShoppingPrefabPath =
            "moba/Prefabs/UI01/UIInBattle/ShopPanelInBattle";

        /// <summary>
        /// This path has no identifier constant; only the location of the tips prompt box is
        /// declared.
        /// </summary>
        public const string UI_TipsPromptBoxPrefabPath =
            "moba/Prefabs/UI/Tips/TipsPromptBox";

        // Connect
        public const string UI_ConnectInfo = "ConnectInfo";
        public const string UI_ConnectInfoPrefabPath = "moba/Prefabs/UI/Tips/ConnectInfo";

        public const string UI_BuyResetTimesTips = "BuyResetTimesTips";

        public const string UI_BuyResetTimesTipsPrefabPath =
            "moba/Prefabs/UI/PVESystem/BuyResetTimesTips";

        public const string UI_PVPMatching = "PVPMiniMatching";

        /// <summary>
        /// The identifier "PVPMiniMatching" differs from the prefab name "PVPMatching", so the two
        /// constants cannot be derived from each other.
        /// </summary>
        public const string UI_PVPMatchingPrefabPath =
            "moba/Prefabs/UI01/PVPSystem/PVPMatching";

        // Battle Tips
        public const string UI_GamePlayTipsItemPrefabPath =
            "moba/Prefabs/UI/GamePlay/Tips/BattleTipsItemPanel";

        /// <summary>
        /// This path and the three around it all resolve under UI/GamePlay/Tips and are declared
        /// without identifiers. They name four separate battle tip prefabs: item, signal with head,
        /// colored text and scrolling text.
        /// </summary>
        public const string UI_GamePlayTipsWithHeadPrefabPath =
            "moba/Prefabs/UI/GamePlay/Tips/BattleTipsSignalPanel";

        public const string UI_GamePlayTipsColorTextPrefabPath =
            "moba/Prefabs/UI/GamePlay/Tips/BattleTipsColorTextPanel";

        public const string UI_GamePlayTipsScrollTextPrefabPath =
            "moba/Prefabs/UI/GamePlay/Tips/BattleTipsScrollTextPanel";

        //战队
        public const string UI_RoleCorpsPanel = "RoleCorpsPanel";
        public const string UI_RoleCorpsPanelPrefabPath = "moba/Prefabs/UI/RoleCorps/RoleCorpsPanel";
        public const string UI_RoleNameSetPanel = "RoleNameSetPanel";
        public const string UI_RoleNameSetPanelPrefabPath = "moba/Prefabs/UI/RoleCorps/RoleNameSetPanel";
        public const string UI_RoleChangeHeadPanel = "RoleChangeHeadPanel";
        public const string UI_RoleChangeHeadPanelPrefabPath = "moba/Prefabs/UI/RoleCorps/RoleChangeHeadPanel";
        public const string UI_RoleChangeBorderPanel = "ChangePlayerFrame";
        /// <summary>
        /// The border panel resolves under UI01/FriendSystem, and the portrait panel in the next
        /// pair resolves under UI01/Friend. These are two distinct folders, even though both change
        /// the player's appearance.
        /// </summary>
        public const string UI_RoleChangeBorderPanelPrefabPath = "moba/Prefabs/UI01/FriendSystem/ChangePlayerFramenew";
        public const string UI_RoleChangePortraitPanel = "ChangePlayerPortrait";
        public const string UI_RoleChangePortraitPanelPrefabPath = "moba/Prefabs/UI01/Friend/ChangePlayerPortrait";
        public const string UI_RoleCorpsLevelUpPanel = "RoleCorpsLevelUpPanel";
        /// <summary>
        /// The level-up panel sits under UI01/RoleCorps, while the other role corps panels in this
        /// group sit under UI/RoleCorps.
        /// </summary>
        public const string UI_RoleCorpsLevelUpPanelPrefabPath = "moba/Prefabs/UI01/RoleCorps/RoleCorpsLevelUpPanel";

        public const string UI_JoystickSettings = "JoystickSettings";
        public const string UI_JoystickSettingsPrefabPath = "moba/Prefabs/UI/Settings/JoystickSettings";

        public const string UI_NetDelayInfo = "NetDelayInfo";
        public const string UI_NetDelayInfoPrefabPath = "moba/Prefabs/UI/Tips/NetDelayInfo";

        public const string UI_ShopSystem = "ShopSystem";
        /// <summary>
        /// The identifier "ShopSystem" maps to the prefab "StoreSystem" in a StoreSystem folder.
        /// The buy-dialog tips further down also live under that folder.
        /// </summary>
        public const string UI_ShopSystemPrefabPath = "moba/Prefabs/UI01/StoreSystem/StoreSystem";

        // MailBox
        public const string UI_MailBox = "UI_MailBox";
        /// <summary>
        /// The mail identifiers carry a "UI_" prefix inside their string values, like the PVP team
        /// panels above.
        /// </summary>
        public const string UI_MailBoxPrefabPath = "moba/Prefabs/UI01/MailSystem/MailSystem01";

        public const string UI_MailBoxContent = "UI_MailBoxContent";

        public const string UI_MailBoxContentPrefabPath =
            "moba/Prefabs/UI01/MailSystem/MailBoxContent";

        /// <summary>
        /// The value "UI_SysMailRewardTips" contains "Sys", which the constant name
        /// UI_MailRewardTips lacks. Lookups by string must use the value, not a name built from the
        /// constant.
        /// </summary>
        public const string UI_MailRewardTips = "UI_SysMailRewardTips";

        public const string UI_MailRewardTipsPrefabPath =
            "moba/Prefabs/UI/MailBox/MailBoxRewardTips";

        public const string UI_MailWCGPromotedTips = "UI_MailWCGPromotedTips";

        /// <summary>
        /// The three WCG mail tips sit one folder deeper, in MailBoxContentDlg, than the mail
        /// reward tips.
        /// </summary>
        public const string UI_MailWCGPromotedTipsPrefabPath =
            "moba/Prefabs/UI/MailBox/MailBoxContentDlg/MailWCGPromotedTips";

        public const string UI_MailWCGLoseTips = "UI_MailWCGLoseTips";

        public const string UI_MailWCGLoseTipsPrefabPath =
            "moba/Prefabs/UI/MailBox/MailBoxContentDlg/MailWCGLoseTips";

        public const string UI_MailWCGFinalsAwardTips = "UI_MailWCGFinalsAwardTips";

        public const string UI_MailWCGFinalsAwardTipsPrefabPath =
            "moba/Prefabs/UI/MailBox/MailBoxContentDlg/MailWCGFinalsAwardTips";

        /// <summary>
        /// The constant is named UI_PRankReset, while the value and the prefab file are both
        /// "PVPRangeReset".
        /// </summary>
        public const string UI_PRankReset = "PVPRangeReset";
        public const string UI_PRankResetPrefabPath = "moba/Prefabs/UI/FriendSystem/PVPRangeReset";

        public const string UI_BoxAwardFrame = "BoxAwardFrame";
        public const string UI_BoxAwardFramePrefabPath = "moba/Prefabs/UI/Shop/BoxAward/BoxAwardFrame";

        public const string UI_CombatInterface = "CombatInterface";
        public const string UI_CombatInterfacePrefabPath = "moba/Prefabs/UI/GamePlay/CombatInterface";

        //UI_SystemSetingsInfo
        public const string UI_SystemSetingsInfo = "SystemSettingnew";

        /// <summary>
        /// The in-game settings and the outside settings below share the UI01/SystemSettingnew
        /// folder. The language dialog and the HD update tips that follow use the same folder.
        /// </summary>
        public const string UI_SystemSetingsInfoPrefabPath =
            "moba/Prefabs/UI01/SystemSettingnew/SystemSettingnew";

        public const string UI_SystemSetingsOutInfo = "SystemSettingout";

        public const string UI_SystemSetingsOutInfoPrefabPath =
            "moba/Prefabs/UI01/SystemSettingnew/SystemSettingout";

        // LanguageChangeDlg
        public const string UI_LanguageChangeDlg = "LanguageChangeDlg";

        public const string UI_LanguageChangeDlgPrefabPath =
            "moba/Prefabs/UI01/SystemSettingnew/LanguageChangeDlg";

        // UI_HDUpdateTips
        public const string UI_HDUpdateTips = "HDUpdateTips";

        public const string UI_HDUpdateTipsPrefabPath =
            "moba/Prefabs/UI01/SystemSettingnew/HDUpdateTips";

        public const string UI_PVPTutorial = "PVPTutorial";
        public const string UI_PVPTutorialPrefabPath = "moba/Prefabs/UI/PVPSystem/PVPTutorial";

        // Battle Voice
        public const string UI_BattleVoice = "BattleVoice";
        /// <summary>
        /// The "minimapnewnew" folder holds this voice panel, the minimap, and the DaLuanDou tips,
        /// GiveUp, TuoguanVote, FastChatPanel and checkpoint count prefabs further down. Moving the
        /// folder affects all of them.
        /// </summary>
        public const string UI_BattleVoicePrefabPath = "moba/Prefabs/UI01/minimapnewnew/BattleVoice";

        // MiniMap
        public const string UI_MiniMap = "MiniMap";
        public const string UI_MiniMapPrefabPath = "moba/Prefabs/UI01/minimapnewnew/MiniMapnew";

        public const string UI_BattleChat = "BattleChat";
        public const string UI_BattleChatPrefabPath = "moba/Prefabs/UI/GamePlay/BattleChat";

        public const string UI_FastCall = "FastCall";
        /// <summary>
        /// The identifier "FastCall" resolves to "FastChat" under UI/GamePlay. This is a different
        /// prefab from FastChatPanel, which is declared later under UI01/minimapnewnew.
        /// </summary>
        public const string UI_FastCallPrefabPath = "moba/Prefabs/UI/GamePlay/FastChat";

        // 5v5面板
        public const string UI_GamePlay5V5 = "GamePlay5V5";
        /// <summary>
        /// The 5v5 gameplay prefab lives under UI/GamePlay, while the general GamePlay prefab near
        /// the top lives under UI01/GamePlay.
        /// </summary>
        public const string UI_GamePlay5V5PrefabPath = "moba/Prefabs/UI/GamePlay/GamePlay5V5";

        public const string UI_DaLuanDouTips = "DaLuanDouTips";

        public const string UI_DaLuanDouTipsPrefabPath =
            "moba/Prefabs/UI01/minimapnewnew/DaLuanDouTips";

        public const string UI_SURRENDER = "Surrender";

        /// <summary>
        /// The identifier "Surrender" points to a prefab named "GiveUp".
        /// </summary>
        public const string UI_SURRENDERPrefabPath =
            "moba/Prefabs/UI01/minimapnewnew/GiveUp";

        public const string UI_TUOGUAN = "TuoguanVote";

        /// <summary>
        /// The identifier value "TuoguanVote" matches both the constant's purpose and the prefab's
        /// last segment.
        /// </summary>
        public const string UI_TUOGUANPrefabPath =
            "moba/Prefabs/UI01/minimapnewnew/TuoguanVote";

        public const string UI_BUFFLIST = "BuffList";
        public const string UI_BUFFLISTPrefabPath = "moba/Prefabs/UI/GamePlay/BuffList";

        // FastChatPanel
        public const string UI_FastChatPanel = "FastChatPanel";

        public const string UI_FastChatPanelPrefabPath =
            "moba/Prefabs/UI01/minimapnewnew/FastChatPanel";

        /// <summary>练习场</summary>
        public const string UI_PracticeAreaPanel = "PracticeArea";

        /// <summary>
        /// The identifier "PracticeArea" maps to the prefab "lianxichang" under UI01/GamePlay. The
        /// prefab name cannot be derived from the identifier.
        /// </summary>
        public const string UI_PracticeAreaPanelPrefabPath =
            "moba/Prefabs/UI01/GamePlay/lianxichang";

        //冠军术士赛
        public const string UI_PVPCheckpointCountLayer = "PVPCheckpointCountLayer";

        public const string UI_PVPCheckpointCountLayerPrefabPath =
            "moba/Prefabs/UI01/minimapnewnew/PVPCheckpointCountLayer";

        // 决战荒野
        public const string UI_PVPFatalFieldBattleInfo = "PVPFatalFieldBattleInfo";

        /// <summary>
        /// The identifier "PVPFatalFieldBattleInfo" maps to "FatalBattleInfo" in the NewPlayWayPre
        /// folder, which also holds the flag and progress bar prefabs below.
        /// </summary>
        public const string UI_PVPFatalFieldBattleInfoPrefabPath =
            "moba/Prefabs/UI01/GamePlay/NewPlayWayPre/FatalBattleInfo";

        public const string UI_PVPFatalFieldFlag = "PVPFatalFieldFlag";

        public const string UI_PVPFatalFieldFlagPrefabPath =
            "moba/Prefabs/UI01/GamePlay/NewPlayWayPre/FatalFieldFlag";

        public const string UI_PVPFatalFieldProgressBar = "PVPFatalFieldProgressBar";

        /// <summary>
        /// The prefab file spells "Progressbar" with a lowercase "b", unlike the identifier
        /// "PVPFatalFieldProgressBar". Case matters wherever either string is compared ordinally.
        /// </summary>
        public const string UI_PVPFatalFieldProgressBarPrefabPath =
            "moba/Prefabs/UI01/GamePlay/NewPlayWayPre/PVPFatalFieldProgressbar";

        public const string UI_GamePlay_PVEBossIncomingTips = "PVEBossIncomingTips"; //PVE的BossIncomingTips

        /// <summary>
        /// The PVE boss tip prefab sits directly under UI01/GamePlay, outside the NewPlayWayPre
        /// subfolder used by the fatal field prefabs above.
        /// </summary>
        public const string UI_GamePlay_PVEBossIncomingTipsPrefabPath =
            "moba/Prefabs/UI01/GamePlay/PVEBossIncoming";

        //微信、微博、QQ 空间分享
        public const string UI_share_01 = "share_01";
        /// <summary>
        /// The share identifiers repeat their prefab's last segment, but their numbers are not
        /// consecutive: there are 01, 03, 04, 06, 07, 11 and 12. A missing number has no constant
        /// here.
        /// </summary>
        public const string UI_share_01PrefabPath = "moba/Prefabs/UI01/Share/share_01";

        public const string UI_share_11 = "share_11";
        public const string UI_share_11PrefabPath = "moba/Prefabs/UI01/Share/share_11";

        public const string UI_share_03 = "share_03";
        public const string UI_share_03PrefabPath = "moba/Prefabs/UI01/Share/share_03";

        public const string UI_share_04 = "share_04";
        public const string UI_share_04PrefabPath = "moba/Prefabs/UI01/Share/share_04";

        public const string UI_share_06 = "share_06";
        public const string UI_share_06PrefabPath = "moba/Prefabs/UI01/Share/share_06";

        // share_07
        public const string UI_share_07 = "share_07";

        /// <summary>
        /// The identifier "share_07" resolves to "share_07new", so this pair does not follow the
        /// same-name rule of the other share entries.
        /// </summary>
        public const string UI_share_07PrefabPath =
            "moba/Prefabs/UI01/Share/share_07new";

        public const string UI_ShareBag = "ShareBag";

        /// <summary>
        /// The identifier "ShareBag" resolves to the numbered prefab "share_09", not a ShareBag
        /// file.
        /// </summary>
        public const string UI_ShareBagPrefabPath =
            "moba/Prefabs/UI01/Share/share_09";

        public const string UI_share_12 = "share_12";
        public const string UI_share_12PrefabPath = "moba/Prefabs/UI01/Share/share_12";

        public const string UI_ShareMorePanel = "ShareMorePanel";

        public const string UI_ShareMorePanelPrefabPath =
            "moba/Prefabs/UI01/Share/ShareMorePanel";

        /// <summary>
        /// This identifier constant lacks the "UI_" prefix that its path constant
        /// UI_PVPMVPepanelPrefabPath has.
        /// </summary>
        public const string PVPMVPepanel = "PVPMVPepanel";
        public const string UI_PVPMVPepanelPrefabPath = "moba/Prefabs/UI01/PVPSystem/PVPMVPepanel";

        // 战队系统
        public const string UI_CreateLeague = "UI_CreateLeague";
        /// <summary>
        /// Creating a league uses UI/LeagueSystem, while searching for a league uses
        /// "UI01/clan/Createclan". League prefabs are split across these two folders.
        /// </summary>
        public const string UI_CreateLeaguePrefabPath = "moba/Prefabs/UI/LeagueSystem/CreateLeaguePanel";

        // UI_LeagueSearch
        public const string UI_LeagueSearch = "UI_LeagueSearch";
        public const string UI_LeagueSearchPrefabPath = "moba/Prefabs/UI01/clan/Createclan/Createclan";

        public const string UI_LeagueSystem = "UI_LeagueSystem";
        /// <summary>
        /// The main league identifier maps to "Clannew_01" under UI01/clan. Most newer league
        /// panels below share that clan folder.
        /// </summary>
        public const string UI_LeagueSystemPrefabPath = "moba/Prefabs/UI01/clan/Clannew_01";

        public const string UI_LeagueInviteTips = "UI_LeagueInviteTips";
        public const string UI_LeagueInviteTipsPrefabPath = "moba/Prefabs/UI01/clan/LeagueInviteTips";

        public const string UI_LeagueChangeLeaderTips = "UI_LeagueChangeLeaderTips";

        public const string UI_LeagueChangeLeaderTipsPrefabPath =
            "moba/Prefabs/UI/LeagueSystem/LeagueChangeLeaderTips";

        public const string UI_LeagueNewLeaderTips = "UI_LeagueNewLeaderTips";

        public const string UI_LeagueNewLeaderTipsPrefabPath =
            "moba/Prefabs/UI/LeagueSystem/LeagueNewLeaderTips";

        public const string UI_LeagueDetail = "UI_LeagueDetail";

        public const string UI_LeagueDetailPrefabPath =
            "moba/Prefabs/UI/LeagueSystem/LeagueDetail";

        public const string UI_LeagueRemaneTips = "UI_LeagueRemaneTips";

        /// <summary>
        /// The constant names and the prefab file use the spelling "Remane". Searches by the
        /// constant name must use this spelling to find it.
        /// </summary>
        public const string UI_LeagueRemaneTipsPrefabPath =
            "moba/Prefabs/UI/LeagueSystem/LeagueRemaneTips";

        public const string UI_LeagueAddressTips = "UI_LeagueAddressTips";

        /// <summary>
        /// The identifier value spells "Address", but the prefab file is "LeagueAdressTips". The
        /// path constant must keep the file's spelling for the asset to resolve.
        /// </summary>
        public const string UI_LeagueAddressTipsPrefabPath =
            "moba/Prefabs/UI/LeagueSystem/LeagueAdressTips";

        public const string UI_LeagueChangeLogoTips = "UI_LeagueChangeLogoTips";

        public const string UI_LeagueChangeLogoTipsPrefabPath =
            "moba/Prefabs/UI/LeagueSystem/LeagueChangeLogoTips";

        public const string UI_LeagueAwardAllocationTips = "UI_LeagueAwardAllocationTips";

        public const string UI_LeagueAwardAllocationTipsPrefabPath =
            "moba/Prefabs/UI/LeagueSystem/LeagueAwardAllocationTips";

        // UI_LeagueApplyfor
        public const string UI_LeagueApplyfor = "UI_LeagueApplyfor";

        public const string UI_LeagueApplyforPrefabPath =
            "moba/Prefabs/UI01/clan/Application01";

        public const string UI_LeagueSetting = "UI_LeagueSetting";
        public const string UI_LeagueSettingPrefabPath = "moba/Prefabs/UI01/clan/Teamsset";

        public const string UI_LeagueAppointment = "UI_LeagueAppointment";
        public const string UI_LeagueAppointmentPrefabPath = "moba/Prefabs/UI01/clan/appointment";

        public const string UI_LeagueWelfare = "UI_LeagueWelfare";
        public const string UI_LeagueWelfarePrefabPath = "moba/Prefabs/UI01/clan/welfare";

        public const string UI_LeagueRedDetail = "UI_LeagueRedDetail";

        /// <summary>
        /// The red detail prefab and the red packet prefab further down share the nested folder
        /// "clan/chaoshenwelfare".
        /// </summary>
        public const string UI_LeagueRedDetailPrefabPath =
            "moba/Prefabs/UI01/clan/chaoshenwelfare/chaoshenwelfare";

        public const string UI_LeagueRename = "UI_LeagueRename";

        public const string UI_LeagueRenamePrefabPath =
            "moba/Prefabs/UI01/clan/LeagueRemane";

        public const string UI_LeagueIcon = "UI_LeagueIcon";
        public const string UI_LeagueIconPrefabPath = "moba/Prefabs/UI01/clan/Teamsflag";

        public const string UI_LeagueRedOK = "UI_LeagueRedOK";

        public const string UI_LeagueRedOKPrefabPath =
            "moba/Prefabs/UI01/clan/LeagueGetRed";

        public const string UI_LeagueDetailNew = "UI_LeagueDetailNew";

        public const string UI_LeagueDetailNewPrefabPath =
            "moba/Prefabs/UI01/clan/LeagueDetail";

        public const string UI_LeagueRank = "UI_LeagueRank";
        public const string UI_LeagueRankPrefabPath = "moba/Prefabs/UI01/clan/Leaderboard";

        public const string UI_LeagueLiveness = "UI_LeagueLiveness";
        public const string UI_LeagueLivenessPrefabPath = "moba/Prefabs/UI01/clan/LeagueGift";

        public const string UI_LeagueMail = "UI_LeagueMail";
        /// <summary>
        /// The path constant is named UI_LeagueMailsPrefabPath with a trailing "s" that the
        /// identifier UI_LeagueMail lacks, so the usual name pattern does not lead from one to the
        /// other.
        /// </summary>
        public const string UI_LeagueMailsPrefabPath = "moba/Prefabs/UI01/clan/groupemail";

        public const string UI_LeagueRedMoney = "UI_LeagueRedMoney";

        public const string UI_LeagueRedMoneyPrefabPath =
            "moba/Prefabs/UI01/clan/LeagueGetRedMoney";

        public const string UI_LeagueRedPacketChai = "UI_LeagueRedPacketChai";

        public const string UI_LeagueRedPacketChaiPrefabPath =
            "moba/Prefabs/UI01/clan/chaoshenwelfare/chaoshenwelfarechai";

        public const string UI_LeagueTeamInput = "UI_LeagueTeamInput";

        public const string UI_LeagueTeamInputPrefabPath =
            "moba/Prefabs/UI01/clan/LeagueTeamInput";

        public const string UI_LeagueInviteAll = "UI_LeagueInviteAll";
        public const string UI_LeagueInviteAllPrefabPath = "moba/Prefabs/UI01/clan/LeagueInviteAll";

        public const string UI_LeagueMemberRankPanel = "UI_LeagueMemberRankPanel";
        /// <summary>
        /// The member rank identifier resolves to the generic-looking prefab "LeagueTips" in the
        /// clan folder.
        /// </summary>
        public const string UI_LeagueMemberRankPanelPrefabPath = "moba/Prefabs/UI01/clan/LeagueTips";

        //服务器征霸赛
        public const string UI_ResultFrameGameServerNormal = "ResultFrameGameServerNormal";
        /// <summary>
        /// The three game-server result constants end in "Path" instead of "PrefabPath". They are
        /// still prefab paths under UI01/Result.
        /// </summary>
        public const string UI_ResultFrameGameServerNormalPath = "moba/Prefabs/UI01/Result/ResultFrameGameServerNormal";

        //小组赛Result
        public const string UI_ResultFrameGameServerQualify = "ResultFrameGameServerQualify";
        public const string UI_ResultFrameGameServerQualifyPath = "moba/Prefabs/UI01/Result/ResultFrameGameServerQualify";

        public const string UI_ResultFrameGameServerChallenge = "ResultFrameGameServerChallenge";
        public const string UI_ResultFrameGameServerChallengePath = "moba/Prefabs/UI01/Result/ResultFrameGameServerChallenge";




        // WCG挑战
        public const string UI_WCGSystem = "WCGSystem";
        /// <summary>
        /// WCG prefabs resolve under UI/WCG. The record panels below nest further, into
        /// WCGRecord/Self and WCGRecord/Team.
        /// </summary>
        public const string UI_WCGSystemPrefabPath = "moba/Prefabs/UI/WCG/WCGSystem";

        public const string UI_WCGMatchDetail = "WCGMatchDetail";
        public const string UI_WCGMatchDetailPrefabPath = "moba/Prefabs/UI/WCG/MatchDetail";

        public const string UI_Promotion = "Promotion";
        public const string UI_PromotionPrefabPath = "moba/Prefabs/UI/WCG/Promotion";

        public const string UI_SelfWCGBottomPanel = "SelfWCGBottomPanel";

        public const string UI_SelfWCGBottomPanelPrefabPath =
            "moba/Prefabs/UI/WCG/WCGRecord/Self/SelfWCGBottomPanel";

        public const string UI_TMemberWCGBottomPanel = "TMemberWCGBottomPanel";

        public const string UI_TMemberWCGBottomPanelPrefabPath =
            "moba/Prefabs/UI/WCG/WCGRecord/Team/TMemberWCGBottomPanel";

        public const string UI_TLeaderWCGBottomPanel = "TLeaderWCGBottomPanel";

        /// <summary>
        /// Leader and member bottom panels are separate prefabs in the same Team folder, while the
        /// self panel sits in a sibling Self folder.
        /// </summary>
        public const string UI_TLeaderWCGBottomPanelPrefabPath =
            "moba/Prefabs/UI/WCG/WCGRecord/Team/TLeaderWCGBottomPanel";

        public const string UI_WCGMatchtips = "WCGMatchtips";
        public const string UI_WCGMatchtipsPrefabPath = "moba/Prefabs/UI/WCG/WCGMatchtips";

        public const string UI_WCGRebuytips = "RebuyTips";
        /// <summary>
        /// The identifier "RebuyTips" drops the WCG prefix that the constant name carries.
        /// </summary>
        public const string UI_WCGRebuytipsPrefabPath = "moba/Prefabs/UI/WCG/WCGRecord/RebuyTips";

        public const string UI_WCGPreveRank = "PreveMatchRank";
        public const string UI_WCGPreveRankPrefabPath = "moba/Prefabs/UI/WCG/PreveMatchRank";

        // 商店Tip
        public const string UI_MallItemTips = "MallItemTips";

        /// <summary>
        /// The mall item tip resolves to "BuyItemDlgTips" in StoreSystem/BuyDlg. The grit, skin
        /// gift, spring treasure, skin and hero buy dialogs below share this folder.
        /// </summary>
        public const string UI_MallItemTipsPrefabPath =
            "moba/Prefabs/UI01/StoreSystem/BuyDlg/BuyItemDlgTips";

        public const string UI_GritTips = "GritTips";

        public const string UI_GritTipsPrefabPath =
            "moba/Prefabs/UI01/StoreSystem/BuyDlg/BuyGritDlgTips";

        public const string UI_HeroSkinGiftTips = "HeroSkinGiftTips";

        public const string UI_HeroSkinGiftTipsPrefabPath =
            "moba/Prefabs/UI01/StoreSystem/BuyDlg/BuyHeroGritDlgTips";

        public const string UI_RandomGiftDetail = "RandomGiftDetail";

        /// <summary>
        /// The random gift detail stays under UI/Shop, unlike the neighbouring dialogs that moved
        /// to UI01/StoreSystem/BuyDlg.
        /// </summary>
        public const string UI_RandomGiftDetailPrefabPath =
            "moba/Prefabs/UI/Shop/RandomGiftDetail";

        public const string UI_SaleRandomGiftDetail = "SpringTreasureBoxTips";

        /// <summary>
        /// The identifier "SpringTreasureBoxTips" differs from the constant name
        /// UI_SaleRandomGiftDetail. The value and the constant name describe the entry differently.
        /// </summary>
        public const string UI_SaleRandomGiftDetailPrefabPath =
            "moba/Prefabs/UI01/StoreSystem/BuyDlg/BuySpringTreasureDlgTips";

        public const string UI_SaleBagRandomGiftDetail = "SaleBagRandomGiftDetail";

        public const string UI_SaleBagRandomGiftDetailPrefabPath =
            "moba/Prefabs/UI01/Bag/SaleBagRandomGiftDetail";

        public const string UI_SaleBagOnlyRandomGiftDetail = "SaleBagOnlyRandomGiftDetail";

        /// <summary>
        /// The identifier "SaleBagOnlyRandomGiftDetail" resolves to the bag prefab "BagItemUsed".
        /// </summary>
        public const string UI_SaleBagOnlyRandomGiftDetailPrefabPath =
            "moba/Prefabs/UI01/Bag/BagItemUsed";

        public const string UI_BuyReturnTips = "BuyReturnTips";

        public const string UI_BuyReturnTipsPrefabPath =
            "moba/Prefabs/UI/Shop/BuyReturnTips";

        public const string UI_BuySkinTips = "BuySkinTips";

        public const string UI_BuySkinTipsPrefabPath =
            "moba/Prefabs/UI01/StoreSystem/BuyDlg/BuySkinDlgTips";

        public const string UI_BuyHeroDlgTips = "BuyHeroDlgTips";

        public const string UI_BuyHeroDlgTipsPrefabPath =
            "moba/Prefabs/UI01/StoreSystem/BuyDlg/BuyHeroDlgTips";

        //商店item
        public const string UI_GemstonePrefabPath = "moba/Prefabs/UI/Shop/Gemstone";
        /// <summary>
        /// The shop item template paths here have no identifier constants. They locate list-item
        /// prefabs, not standalone panels.
        /// </summary>
        public const string UI_MallItemPrefabPath = "moba/Prefabs/UI/Shop/MallItem";

        public const string UI_HeroSkinPrefabPath =
            "moba/Prefabs/UI/Shop/HeroSkin";

        public const string UI_ContestGiftPrefabPath =
            "moba/Prefabs/UI/Shop/WCGItem";

        // Small
        public const string UI_GemstonePrefabPath_S =
            "moba/Prefabs/UI/Shop/Gemstone_small";

        /// <summary>
        /// The "_S" constants are smaller variants of the four shop templates above. Two of them
        /// resolve under UI01/StoreSystem/Item and two stay under UI/Shop as "_small" files.
        /// </summary>
        public const string UI_MallItemPrefabPath_S =
            "moba/Prefabs/UI01/StoreSystem/Item/StoreHotSellerItem";

        public const string UI_HeroSkinPrefabPath_S =
            "moba/Prefabs/UI01/StoreSystem/Item/HeroSkinItem01";

        public const string UI_ContestGiftPrefabPath_S =
            "moba/Prefabs/UI/Shop/WCGItem_small";

        /// <summary>
        /// The item slot template sits in UI01/Bag and has no identifier constant.
        /// </summary>
        public const string UI_ItemSlotPrefabPath =
            "moba/Prefabs/UI01/Bag/ItemSlot";

        //UI_ShopConver
        public const string UI_ShopConver = "ShopConver";

        /// <summary>
        /// The constant name and the value both use the spelling "Conver". The prefab lives under
        /// UI01/Shop, a folder separate from UI/Shop.
        /// </summary>
        public const string UI_ShopConverPrefabPath =
            "moba/Prefabs/UI01/Shop/ShopConver";



        //PVPLoadingUI
        public const string UI_PVPLoadingUI = "PVPLoading";

        /// <summary>
        /// The identifier "PVPLoading" is shorter than the prefab name "PVPLoadingUI".
        /// </summary>
        public const string UI_PVPLoadingUIPrefabPath =
            "moba/Prefabs/UI01/PVPSystem/PVPLoadingUI";

        public const string UI_AndroidQuitTips = "AndroidQuitTips";

        /// <summary>
        /// The identifier "AndroidQuitTips" maps to the prefab "QuiteTips" inside the message box
        /// folder.
        /// </summary>
        public const string UI_AndroidQuitTipsPrefabPath =
            "moba/Prefabs/UI01/MessageBox/QuiteTips";

        #region 运营活动

        //公告
        public const string UI_FNoticePanel = "NoticePanel";

        public const string UI_FNoticePanelPrefabPath =
            "moba/Prefabs/UI01/Notice/NoticePanel";

        public const string UI_FActivePanel = "ActivePanelnew";

        /// <summary>
        /// The notice panel and the active panel share UI01/Notice. The start tips and version
        /// update panels below use UI/Notice.
        /// </summary>
        public const string UI_FActivePanelPrefabPath =
            "moba/Prefabs/UI01/Notice/ActivePanelnew";

        public const string UI_FStartTipsPanel = "FStartTipsPanel";
        public const string UI_FStartTipsPanelPrefabPath = "moba/Prefabs/UI/Notice/FStartTipsPanel";

        public const string UI_VersionUpdatePanel = "VersionUpdatePanel";
        public const string UI_VersionUpdatePanelPrefabPath = "moba/Prefabs/UI/Notice/VersionUpdatePanel";

        public const string UI_IDIPActivityPanel = "ActivityPanel";

        /// <summary>
        /// The identifier "ActivityPanel" resolves to "ActivityPanelnew". The toggle and activity
        /// item template paths that follow have no identifiers and share the same folder.
        /// </summary>
        public const string UI_IDIPActivityPanelPrefabPath =
            "moba/Prefabs/UI01/Notice/ActivityPanelnew";

        public const string UI_IDIPActivityToggPrefabPath =
            "moba/Prefabs/UI01/Notice/ActivityTogglenew";

        /// <summary>
        /// The activity item templates (recharge, consume, battle, login, assign hero, single
        /// recharge, buy return) each need their own path. No shared prefix constant combines them.
        /// </summary>
        public const string UI_RechargeActivityItemPrefabPath =
            "moba/Prefabs/UI01/Notice/RechargeActivityItemnew";

        public const string UI_ConsumeActivityItemPrefabPath =
            "moba/Prefabs/UI01/Notice/ConsumeActivityItemnew";

        public const string UI_BattleActivityItemPrefabPath =
            "moba/Prefabs/UI01/Notice/BattleActivityItemnew";

        public const string UI_LoginActivityItemPrefabPath =
            "moba/Prefabs/UI01/Notice/LoginActivityItemnew";

        public const string UI_AssignHeroActivityItemPrefabPath =
            "moba/Prefabs/UI01/Notice/AssignHeroActivityItemnew";

        public const string UI_SingleRechargeActivityItemPrefabPath =
            "moba/Prefabs/UI01/Notice/SingleRechargeActivityItemnew";

        public const string UI_BuyReturnActivityItemPrefabPath =
            "moba/Prefabs/UI01/Notice/BuyReturnActivityItem";

        //UI_ChestPanel
        public const string UI_ChestPanel = "ChestPanel";

        /// <summary>
        /// The chest identifier resolves to "TreasureBox" under UI/IDIP/Chest, a folder used by no
        /// other constant in this class.
        /// </summary>
        public const string UI_ChestPanelPrefabPath =
            "moba/Prefabs/UI/IDIP/Chest/TreasureBox";

        //抽奖活动
        public const string UI_ABAO = "UI_ABAO";

        /// <summary>
        /// The identifier value "UI_ABAO" keeps the "UI_" prefix, while its prefab file is
        /// lowercase "abao". Case must match exactly in the path.
        /// </summary>
        public const string UI_ABAOPrefabPath =
            "moba/Prefabs/UI01/Notice/abao";

        public const string UI_InviteFriendActivityItemPrefabPath =
            "moba/Prefabs/UI01/Notice/InviteFriendItem";

        public const string UI_DuanWeiActivityItemPrefabPath =
            "moba/Prefabs/UI01/Notice/DuanWeiItem";

        //兑换
        public const string UI_GoodsExchangeActivityItemPrefabPath =
            "moba/Prefabs/UI01/Notice/GoodsExchangeActivityItemnew";

        #endregion

        #region 更新

        //资源更新
        public const string UI_ResouceUpdate = "ResourceUpdate";

        /// <summary>
        /// This value equals UI_UpdatePanelTipsPrefabPath near the top, so "ResourceUpdate" and
        /// "UpdatePanelTips" load one prefab under two identifiers.
        /// </summary>
        public const string UI_ResouceUpdatePrefabPath =
            "moba/Prefabs/LoginUI/UpdatePanelTips";

        #endregion

        #region

        //排行榜
        public const string UI_RankPanel = "RankPanel";

        /// <summary>
        /// The rank panel resolves to "RankPanelnew01" under UI01/RankSystem. The rank reward
        /// prefab below lives under UI/FriendSystem.
        /// </summary>
        public const string UI_RankPanelPrefabPath =
            "moba/Prefabs/UI01/RankSystem/RankPanelnew01";

        //名次系列
        public const string UI_RankRewardInfo = "RankReward";

        public const string UI_RankRewardInfoPrefabPath =
            "moba/Prefabs/UI/FriendSystem/RankReward";

        #endregion

        #region 教学指引系统

        //********************  教学指引系统 **************************
        //欢迎界面指引窗体
        public const string SysGuiderWelcomepanel = "SysGuiderWelcomepanel";
        /// <summary>
        /// The guide identifiers in this region drop the "UI_" prefix from both constant and value.
        /// Welcome, introduce, battle mask and battle tips prefabs sit directly in UI01/Guid.
        /// </summary>
        public const string SysGuiderWelcomepanelPrefabPath = "moba/Prefabs/UI01/Guid/Welcomepanelnew";

        //剧情提示界面指引窗体
        public const string SysGuiderIntroduce = "SysGuiderIntroduce";
        public const string SysGuiderIntroducePrefabPath = "moba/Prefabs/UI01/Guid/Introducenew";

        //战斗面板遮罩指引
        public const string SysGuiderBattleMaskPanel = "SysGuiderBattleMaskPanel";
        public const string SysGuiderBattleMaskPanelPrefabPath = "moba/Prefabs/UI01/Guid/battleMaskPanel";

        //战斗随时点击任意位置进入下一步
        public const string SysGuiderBattleGuiderTipsPanel = "SysGuiderBattleGuiderTipsPanel";

        public const string SysGuiderBattleGuiderTipsPanelPrefabPath =
            "moba/Prefabs/UI01/Guid/battleGuiderTipsPanel";

        // 脱离新手池后的小士妹介绍界面
        public const string UI_XiaoShiMeiDialog = "XiaoShiMeiGuide";

        /// <summary>
        /// The identifier "XiaoShiMeiGuide" resolves to "XiaoShiMeiGuidenew" in the Guid folder.
        /// </summary>
        public const string UI_XiaoShiMeiDialogPrefabPath =
            "moba/Prefabs/UI01/Guid/XiaoShiMeiGuidenew";

        #region v1.0数值1.3改版更新

        //PVP强制引导：免费选择脚本- SysPVPForceGuiderStep1 （宠匣）
        public const string SysPVPForceGuiderStep1 = "SysPVPForceGuiderStep1";
        /// <summary>
        /// The step guides from here on live one level deeper, in UI01/Guid/SysGuid, and each
        /// identifier value equals its prefab's last segment.
        /// </summary>
        public const string SysPVPForceGuiderStep1PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPForceGuiderStep1";

        //PVP强制引导：出战选择武器- SysPVPForceGuiderStep2
        public const string SysPVPForceGuiderStep2 = "SysPVPForceGuiderStep2";
        public const string SysPVPForceGuiderStep2PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPForceGuiderStep2";

        //PVP强制引导：电脑按键脚本- SysPVPForceGuiderStep3
        public const string SysPVPForceGuiderStep3 = "SysPVPForceGuiderStep3";
        public const string SysPVPForceGuiderStep3PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPForceGuiderStep3";

        //PVP强制引导：最后一步- SysPVPForceGuiderStep4
        public const string SysPVPForceGuiderStep4 = "SysPVPForceGuiderStep4";
        public const string SysPVPForceGuiderStep4PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPForceGuiderStep4";

        //PVP强制引导：战旗判定- SysPVPForceGuiderStep5 守炮塔
        public const string SysPVPForceGuiderStep5 = "SysPVPForceGuiderStep5";
        public const string SysPVPForceGuiderStep5PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPForceGuiderStep5";

        //天赋条强制引导，转分为两步操作
        public const string SysTalentSkillGuideStep1 = "SysTalentSkillGuideStep1";
        public const string SysTalentSkillGuideStep1PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysTalentSkillGuideStep1";

        public const string SysTalentSkillGuideStep2 = "SysTalentSkillGuideStep2";
        /// <summary>
        /// The two talent skill steps are separate identifiers and separate prefabs. Nothing in
        /// these constants links step 1 to step 2.
        /// </summary>
        public const string SysTalentSkillGuideStep2PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysTalentSkillGuideStep2";

        //任务引导个分为两步操作，并且串联至新兵训练营
        public const string SysTaskGuideStep1 = "SysTaskGuideStep1";
        public const string SysTaskGuideStep1PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysTaskGuideStep1";

        public const string SysTaskGuideStep2 = "SysTaskGuideStep2";
        public const string SysTaskGuideStep2PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysTaskGuideStep2";

        //双排引导问题#0018995
        public const string SysPVPRepeaterGuider = "SysPVPRepeaterGuider";
        /// <summary>
        /// The repeater guider and its step-2 variant further down are declared apart.
        /// SysPVPRepeaterGuiderStep2 is listed after the hero guide steps, not next to this entry.
        /// </summary>
        public const string SysPVPRepeaterGuiderPrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPRepeaterGuider";

        //新兵训练引导2步进行问题#0018930
        public const string SysPVPSchoolGuiderStep1 = "SysPVPSchoolGuiderStep1";
        public const string SysPVPSchoolGuiderStep1PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPSchoolGuiderStep1";

        //设置CD引导提示 问题#0018930
        public const string SysSettingGuider = "SysSettingGuider";
        public const string SysSettingGuiderPrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysSettingGuider";

        //新兵训练引导2步进行问题#0018930
        public const string SysPVPSchoolGuiderStep2 = "SysPVPSchoolGuiderStep2";
        /// <summary>
        /// School guider step 2 comes after the settings guider, so the step constants are not in
        /// numeric order in the source.
        /// </summary>
        public const string SysPVPSchoolGuiderStep2PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPSchoolGuiderStep2";

        //天赋页面天赋在装载池的引导 问题#0019528
        public const string SysPVPHeroGuideStep1 = "SysPVPHeroGuideStep1";
        public const string SysPVPHeroGuideStep1PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPHeroGuideStep1";

        //天赋页面天赋解锁第六个天赋页面的引导 问题#0019528
        public const string SysPVPHeroGuideStep2 = "SysPVPHeroGuideStep2";
        public const string SysPVPHeroGuideStep2PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPHeroGuideStep2";

        //双排引导问题#0018995
        public const string SysPVPRepeaterGuiderStep2 = "SysPVPRepeaterGuiderStep2";
        public const string SysPVPRepeaterGuiderStep2PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPRepeaterGuiderStep2";

        public const string SysBattleChatGuide = "SysBattleChatGuide";
        public const string SysBattleChatGuidePrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysBattleChatGuide";

        //随机匹配教学引导添加
        public const string SysPVPRandomGuider = "SysPVPRandomGuider";
        public const string SysPVPRandomGuiderPrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPRandomGuider";

        //中级场教学引导添加 step1
        public const string SysPVPAdwanceGuiderStep1 = "SysPVPAdwanceGuiderStep1";
        public const string SysPVPAdwanceGuiderStep1PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPAdwanceGuiderStep1";

        //中级场教学引导添加 step2
        public const string SysPVPAdwanceGuiderStep2 = "SysPVPAdwanceGuiderStep2";
        public const string SysPVPAdwanceGuiderStep2PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPAdwanceGuiderStep2";

        //中级场教学引导添加 step3
        public const string SysPVPAdwanceGuiderStep3 = "SysPVPAdwanceGuiderStep3";
        public const string SysPVPAdwanceGuiderStep3PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPAdwanceGuiderStep3";

        //异步场教学引导添加 step1
        public const string SysAsynArenaGuideStep1 = "SysAsynArenaGuideStep1";
        public const string SysAsynArenaGuideStep1PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysAsynArenaGuideStep1";

        //异步场教学引导添加 step2
        public const string SysAsynArenaGuideStep2 = "SysAsynArenaGuideStep2";
        public const string SysAsynArenaGuideStep2PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysAsynArenaGuideStep2";

        public const string PVP5v5MaxOpenTips = "PVP5v5MaxOpenTips";
        /// <summary>
        /// This tips prefab sits under UI/PVPSystem and has no "Sys" prefix, even though it is
        /// declared among the SysGuid step guides.
        /// </summary>
        public const string PVP5v5MaxOpenTipsPrefabPath = "moba/Prefabs/UI/PVPSystem/PVP5v5MaxOpenTips";

        public const string SysRunesGuidStep1 = "SysRunesGuidStep1";
        public const string SysRunesGuidStep1PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysRunesGuidStep1";

        public const string SysRunesGuidStep2 = "SysRunesGuidStep2";
        public const string SysRunesGuidStep2PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysRunesGuidStep2";

        public const string SysRunesGuidStep3 = "SysRunesGuidStep3";
        public const string SysRunesGuidStep3PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysRunesGuidStep3";

        //排位匹配 
        public const string SysPVPQualifyingGuidStep = "SysPVPQualifyingGuiderStep";
        /// <summary>
        /// The constant name reads "GuidStep", but its value and prefab file read "GuiderStep".
        /// String matching must use the value.
        /// </summary>
        public const string SysPVPQualifyingGuidStepPrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysPVPQualifyingGuiderStep";

        //联盟战守护者系统引导 英雄选择界面引导
        public const string SysGuardGuideStep1 = "SysGuardGuideStep1";
        /// <summary>
        /// The two guard guide steps share the SysGuid folder with the other step guides, while the
        /// guard panels at the end of the class live in UI01/Guard.
        /// </summary>
        public const string SysGuardGuideStep1PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysGuardGuideStep1";
        //联盟战守护者系统引导 守护者界面引导
        public const string SysGuardGuideStep2 = "SysGuardGuideStep2";
        public const string SysGuardGuideStep2PrefabPath = "moba/Prefabs/UI01/Guid/SysGuid/SysGuardGuideStep2";

        #endregion

        #endregion

        public const string UI_HeroSkinPanel = "HeroSkinPanel";
        /// <summary>
        /// The skin panel, big skin and fighting capacity prefabs resolve under UI/HeroMgr, the
        /// same folder as the hero skill panel and the sign hero panel.
        /// </summary>
        public const string UI_HeroSkinPanelPrefabPath = "moba/Prefabs/UI/HeroMgr/HeroSkinPanel";

        public const string UI_BigSkin = "BigSkin";
        public const string UI_BigSkinPrefabPath = "moba/Prefabs/UI/HeroMgr/BigSkin";

        public const string UI_FightingUp = "FightingCapacity";
        /// <summary>
        /// The identifier "FightingCapacity" matches the prefab name, but its constant name
        /// UI_FightingUp does not.
        /// </summary>
        public const string UI_FightingUpPrefabPath = "moba/Prefabs/UI/HeroMgr/FightingCapacity";


        public const string UI_BattleResultEfxWin = "BattleResultEfxWin";
        /// <summary>
        /// The four battle result effect prefabs resolve under UI/FXEffects. Win and lose are
        /// separate files for both normal and challenge results.
        /// </summary>
        public const string UI_BattleResultEfxWinPrefabPath = "moba/Prefabs/UI/FXEffects/FX_battleresult_victory";

        public const string UI_BattleResultEfxLose = "BattleResultEfxLose";
        public const string UI_BattleResultEfxLosePrefabPath = "moba/Prefabs/UI/FXEffects/FX_battleresult_lose";

        public const string UI_ChallengeBattleResultEfxWin = "ChallengeBattleResultEfxWin";
        public const string UI_ChallengeBattleResultEfxWinPrefabPath = "moba/Prefabs/UI/FXEffects/FX_battleChallengeResult_win";

        public const string UI_ChallengeBattleResultEfxLose = "ChallengeBattleResultEfxLose";
        public const string UI_ChallengeBattleResultEfxLosePrefabPath = "moba/Prefabs/UI/FXEffects/FX_battleChallengeResult_lose";

        //公共界面背景
        public const string UI_CommonBG = "UIBG";
        /// <summary>
        /// The common background identifier "UIBG" resolves under UI/MainUI, while the main entry
        /// prefab resolves under UI01/MainUI.
        /// </summary>
        public const string UI_CommonBGPrefabPath = "moba/Prefabs/UI/MainUI/UIBG";

        public const string UI_ReportFrame = "ReportFrame";
        /// <summary>
        /// Like the game-server result constants, this path constant ends in "Path" rather than
        /// "PrefabPath".
        /// </summary>
        public const string UI_ReportFramePath = "moba/Prefabs/UI01/Result/ReportFrame";

        //ch36引导
        public const string UI_Chapter36GuidePanel = "Chapter36GuidePanel";
        /// <summary>
        /// The chapter guide prefab resolves three levels deep, under UI/PVESystem/PVEBattleResult.
        /// </summary>
        public const string UI_Chapter36GuidePanelPrefabPath = "moba/Prefabs/UI/PVESystem/PVEBattleResult/Chapter36GuidePanel";


        //*****************************分割线分割线分割线分割线分割线**************************

        //**新加WCG日历界面 start*************
        public const string UI_Calendar = "Calendar";
        /// <summary>
        /// The calendar and its sub-panel have identifiers. The week, day, month, match and slot
        /// templates that follow are paths only, all in UI/WCG.
        /// </summary>
        public const string UI_CalendarPrefabPath = "moba/Prefabs/UI/WCG/Calendar";

        public const string UI_CalendarSubPanel = "CalendarSubPanel";
        public const string UI_CalendarSubPanelPrefabPath = "moba/Prefabs/UI/WCG/CalendarSubPanel";

        public const string UI_WeekItemPrefabPath = "moba/Prefabs/UI/WCG/WeekItem";
        public const string UI_DayItemPrefabPath = "moba/Prefabs/UI/WCG/DayItem";
        public const string UI_MonthItemPrefabPath = "moba/Prefabs/UI/WCG/MonthItem";
        public const string UI_MatchItemPrefabPath = "moba/Prefabs/UI/WCG/MatchItem";
        public const string UI_TeamMatchSlotPrefabPath = "moba/Prefabs/UI/WCG/TeamMatchSlot";
        public const string UI_PersonMatchSlotPrefabPath = "moba/Prefabs/UI/WCG/PersonMatchSlot";
        //**新加WCG日历界面 end***************

        //*****************************分割线分割线分割线分割线分割线**************************
        public const string UI_PVPInviteTips = "PVPInviteTips";
        public const string UI_PVPInviteTipsPrefabPath = "moba/Prefabs/UI/PVPSystem/PVPInviteTips";

        /// <summary>
        /// The hero icon template has no identifier constant and shares UI/PVPSystem with the
        /// invite tips above.
        /// </summary>
        public const string UI_PVPHeroIconPrefabPath = "moba/Prefabs/UI/PVPSystem/PVPHeroIcon";


        //*****************************分割线分割线分割线分割线分割线**************************
        //*********************新UI风格**************************
        //OB举报
        public const string UI_OBMain = "OBMain";
        /// <summary>
        /// The identifier "OBMain" resolves to the prefab "guanzhan" inside the folder of the same
        /// name.
        /// </summary>
        public const string UI_OBMainPrefabPath = "moba/Prefabs/UI01/guanzhan/guanzhan";

        //上传、视频管理
        public const string UI_MyVideoPanel = "MyVideo";
        public const string UI_MyVideoPrefabPath = "moba/Prefabs/UI01/guanzhan/Myvideo";

        //请求英雄
        public const string UI_SetReuqestHerosPanel = "SetRequestHero";
        /// <summary>
        /// The constant names use the spelling "Reuqest", while the value is "SetRequestHero".
        /// Searches for the constant must use the spelling it has.
        /// </summary>
        public const string UI_SetReuqestHerosPrefabPath = "moba/Prefabs/UI01/thanks/SetHeros";
        public const string UI_RequireHeroSkinItem = "RequireHeroSkinItem";
        /// <summary>
        /// The required skin item shares the "thanks" folder with the present, gift and thank-you
        /// prefabs declared later.
        /// </summary>
        public const string UI_RequireHeroSkinItemPrefabPath = "moba/Prefabs/UI01/thanks/HeroSkinItemRequied";

        public const string UI_ProfierPanel = "ProfierPanel";
        /// <summary>
        /// The profiler identifier value and prefab name both use the spelling "ProfierPanel",
        /// directly under UI.
        /// </summary>
        public const string UI_ProfierPanelPrefabPath = "moba/Prefabs/UI/ProfierPanel";
        //===================================分割线===================================
        public const string UI_FastChatSettingPanel = "FastChatSettingPanel";
        /// <summary>
        /// The identifier "FastChatSettingPanel" resolves to "FastChatSetting" inside a folder of
        /// the same name.
        /// </summary>
        public const string UI_FastChatSettingPrefabPath = "moba/Prefabs/UI01/FastChatSetting/FastChatSetting";

        #region 天赋页面改版

        public const string UI_TalentSkillPanel = "TalentSkillPanel";
        /// <summary>
        /// Most talent prefabs in this region carry a "new" suffix in the file name but not in the
        /// identifier, for example "TalentSkillPanel" and "TalentSkillPanelnew".
        /// </summary>
        public const string UI_TalentSkillPanelPrefabPath = "moba/Prefabs/UI01/TalentSkill/TalentSkillPanelnew";

        public const string UI_PVPChangeTalentPanel = "PVPTalentSkillTips";
        /// <summary>
        /// Both the tips prefab and the unlock tips prefab end in "new", but this one is under
        /// UI/PVPSystem and the unlock tips are under UI01/PVPSystem.
        /// </summary>
        public const string UI_PVPChangeTalentPanelPrefabPath = "moba/Prefabs/UI/PVPSystem/PVPTalentSkillTipsnew";

        public const string UI_PVPUnlockTalentSkillTips = "PVPUnlockTalentSkillTips";
        public const string UI_PVPUnlockTalentSkillTipsPrefabPath = "moba/Prefabs/UI01/PVPSystem/PVPUnlockTalentSkillTipsnew";

        public const string UI_PVPRankAndGradeUpPanel = "PVPDanupgradepanelnew";
        /// <summary>
        /// The rank and grade panels are exceptions: their identifier values keep the "new" suffix
        /// of the prefab name.
        /// </summary>
        public const string UI_PVPRankAndGradeUpPanelPrefabPath = "moba/Prefabs/UI01/PVPSystem/PVPDanupgradepanelnew";

        public const string UI_PVPRankBorderPanel = "PVPRankBorderpanelnew";
        public const string UI_PVPRankBorderPanelPrefabPath = "moba/Prefabs/UI01/PVPSystem/PVPRankBorderpanelnew";

        #endregion

        #region 学院界面改版

        public const string UI_School = "School";
        /// <summary>
        /// The identifier "School" resolves to "Schoolnew". The graduation guide below lives in the
        /// shared Guid folder.
        /// </summary>
        public const string UI_SchoolPrefabPath = "moba/Prefabs/UI01/School/Schoolnew";


        public const string UI_GuidGraduation = "Guid_graduation";
        public const string UI_GuidGraduationPrefabPath = "moba/Prefabs/UI01/Guid/Guid_graduation";
        #endregion
        //===================================分割线===================================

        //PVP 玩家自定义装备
        public const string UI_PVPPlayerDefineEquipPanel = "PVPPlayerDefineEquipPanel";
        /// <summary>
        /// The four custom-equip prefabs share UI01/PVPPlayerDefineEquip, and each identifier value
        /// equals its file name.
        /// </summary>
        public const string UI_PVPPlayerDefineEquipPanelPrefabPath = "moba/Prefabs/UI01/PVPPlayerDefineEquip/PVPPlayerDefineEquipPanel";

        public const string UI_ChangeHeroSetEquipPanel = "ChangeHeroSetEquipPanel";
        public const string UI_ChangeHeroSetEquipPanelPrefabPath = "moba/Prefabs/UI01/PVPPlayerDefineEquip/ChangeHeroSetEquipPanel";

        public const string UI_GoodEquipPanel = "GoodEquipPanel";
        public const string UI_GoodEquipPanelPrefabPath = "moba/Prefabs/UI01/PVPPlayerDefineEquip/GoodEquipPanel";

        public const string UI_EquipComposePanel = "EquipComposePanel";
        public const string UI_EquipComposePanelPrefabPath = "moba/Prefabs/UI01/PVPPlayerDefineEquip/EquipComposePanel";


        //皮肤商店
        public const string UI_ShopSkinPanel = "SkinShop";
        /// <summary>
        /// The skin shop identifier "SkinShop" matches its prefab under UI/Shop, and the skin
        /// preview panel below lives under UI/HeroMgr.
        /// </summary>
        public const string UI_ShopSkinPanelPrefabPath = "moba/Prefabs/UI/Shop/SkinShop";

        // 英雄皮肤翻转界面
        public const string UI_HeroSkinPreviewPanel = "HeroSkinPreviewPanel";
        public const string UI_HeroSkinPreviewPanelPrefabPath = "moba/Prefabs/UI/HeroMgr/HeroSkinPreviewPanel";

        //好友系统
        //好友信息界面
        public const string UI_FriendSystemInfo = "Friendsystem";
        /// <summary>
        /// The identifier "Friendsystem" has a lowercase "s", while the path segment is
        /// "FriendSystem". An ordinal comparison treats them as different strings.
        /// </summary>
        public const string UI_FriendSystemInfoPrefabPath = "moba/Prefabs/UI01/Friend/FriendSystem";

        //新好友详细信息界面
        public const string UI_FriendDetailInfo = "FriendDetail";
        /// <summary>
        /// The friend detail identifier resolves to "FriendDetail03" under UI01/FriendSystem, while
        /// the friend system panel above resolves under UI01/Friend.
        /// </summary>
        public const string UI_FriendDetailInfoPrefabPath = "moba/Prefabs/UI01/FriendSystem/FriendDetail03";

        //玩家详细信息界面
        public const string UI_RoleDetailInfo = "RoleDetail";
        /// <summary>
        /// The role detail prefab is kept under UI/Result, beside the PVP result record and death
        /// frame prefabs.
        /// </summary>
        public const string UI_RoleDetailInfoPrefabPath = "moba/Prefabs/UI/Result/RoleDetail";

        // LBS系统
        public const string UI_FriendLBSNearby = "FriendLBSNearby";
        public const string UI_FriendLBSNearbyPrefabPath = "moba/Prefabs/UI01/Friend/LBSNearby";
        public const string UI_FriendLBSRadar = "FriendLBSRadar";
        /// <summary>
        /// The radar identifier "FriendLBSRadar" maps to the prefab "FriendRadar". The nearby
        /// prefab drops the "Friend" prefix instead.
        /// </summary>
        public const string UI_FriendLBSRadarPrefabPath = "moba/Prefabs/UI01/Friend/FriendRadar";

        //精英赠送界面
        public const string UI_PresentCenter = "PresentCenter";
        /// <summary>
        /// The present center prefab is nested two folders deep, in FriendSystem/PresentCenter,
        /// while its sub-panel below resolves to "StoreGift" in the thanks folder.
        /// </summary>
        public const string UI_PresentCenterPrefabPath = "moba/Prefabs/UI01/FriendSystem/PresentCenter/PresentCenter";

        //精英赠送子界面
        public const string UI_PresentPanel = "PresentPanel";
        public const string UI_PresentPanelPrefabPath = "moba/Prefabs/UI01/thanks/StoreGift";

        //查看礼包的界面
        public const string UI_OpenGiftPanel = "OpenGiftPanel";
        public const string UI_OpenGiftPanelPrefabPath = "moba/Prefabs/UI01/thanks/OpenGift";

        //感恩发送界面
        public const string UI_SendThankPanel = "UI_SendThankPanel";
        /// <summary>
        /// The identifier value keeps the "UI_" prefix, like the mail and league identifiers,
        /// unlike the other thanks panels here.
        /// </summary>
        public const string UI_SendThankPanelPrefabPath = "moba/Prefabs/UI01/thanks/SendThanks";

        //Notice/InviteFriendAwardTips 界面
        public const string UI_InviteFriendAwardTip = "InviteFriendAwardTips";
        /// <summary>
        /// The invite award tip resolves under UI01/Friend. The activity-side invite friend item
        /// template resolves under UI01/Notice.
        /// </summary>
        public const string UI_InviteFriendAwardTipPrefabPath = "moba/Prefabs/UI01/Friend/InviteFriendAwardTips";

        // Rune
        public const string UI_RunesPanel = "RunesPanel";
        /// <summary>
        /// The runes panel resolves to "RunesPanelnew1". The batch, compress, essence and auto-fill
        /// prefabs below go one level deeper, into a Make subfolder.
        /// </summary>
        public const string UI_RunesPanelPrefabPath = "moba/Prefabs/UI01/RunesPanel/RunesPanelnew1";

        public const string UI_RunesBatchDePanel = "RunesBatchDePanel";

        public const string UI_RunesBatchDePanelPrefabPath =
            "moba/Prefabs/UI01/RunesPanel/Make/RunesBatchDePanelnew";

        public const string UI_RunesBatchDeDetailPanel = "RunesBatchDeDetailPanel";

        public const string UI_RunesBatchDeDetailPanelPrefabPath =
            "moba/Prefabs/UI01/RunesPanel/Make/RunesBatchDeDetailPanelnew";

        public const string UI_RunesCompressOrDePanel = "RunesCompressOrDePanel";

        public const string UI_RunesCompressOrDePanelPrefabPath =
            "moba/Prefabs/UI01/RunesPanel/Make/RunesCompressOrDePanelnew";

        public const string UI_RuneEssenceNotEnoughTips = "RuneEssenceNotEnoughTips";

        public const string UI_RuneEssenceNotEnoughTipsPrefabPath =
            "moba/Prefabs/UI01/RunesPanel/Make/RuneEssenceNotEnoughTipsnew";

        public const string UI_RunesAutoFillPanel = "RunesAutoFillPanel";

        /// <summary>
        /// The identifier "RunesAutoFillPanel" resolves to "RunesAssemblyTipsnew", a file whose
        /// name gives no hint of the identifier.
        /// </summary>
        public const string UI_RunesAutoFillPanelPrefabPath =
            "moba/Prefabs/UI01/RunesPanel/Make/RunesAssemblyTipsnew";

        public const string UI_RunesChangeNameDialog = "RunePageChangeName";

        /// <summary>
        /// The rename dialog's identifier "RunePageChangeName" matches its file, and the file sits
        /// directly in RunesPanel rather than in Make.
        /// </summary>
        public const string UI_RunesChangeNameDialogPrefabPath =
            "moba/Prefabs/UI01/RunesPanel/RunePageChangeName";

        //符文推荐
        public const string UI_RunesRecommend = "RunesRecommend";
        public const string UI_RunesRecommendPrefabPath = "moba/Prefabs/UI01/RunesPanel/RunesRecommend1";

        //符文装配成功
        public const string UI_RunesEquipSuccess = "RunesEquipSuccess";
        /// <summary>
        /// The equip success prefab is named "RuneEquipSuccess" in singular form, while its
        /// identifier uses the plural "RunesEquipSuccess".
        /// </summary>
        public const string UI_RunesEquipSuccessPrefabPath = "moba/Prefabs/UI01/RunesPanel/Make/RuneEquipSuccess";

        public const string UI_ChatPanel = "ChatPanelNew";
        /// <summary>
        /// The chat panel and horn purchase panel resolve under UI01/ChatSystem, while banned tips
        /// and chat report resolve under UI/Chat.
        /// </summary>
        public const string UI_ChatPanelPrefabPath = "moba/Prefabs/UI01/ChatSystem/ChatPanelNew";

        public const string UI_BuyHornPanel = "BuyHornPanel";
        public const string UI_BuyHornPanelPrefabPath = "moba/Prefabs/UI01/ChatSystem/BuyHornPanel";

        public const string UI_BannedTips = "BannedTips";
        public const string UI_BannedTipsPrefabPath = "moba/Prefabs/UI/Chat/BannedTips";

        // 举报系统
        public const string UI_ChatReportPanel = "ChatReport";
        public const string UI_ChatReportPanelPrefabPath = "moba/Prefabs/UI/Chat/ChatReport";

        public const string UI_ChatHornPanel = "ChatHornPanel";
        /// <summary>
        /// The horn panel identifier resolves to "ChatLaBaTips", so the file name differs from the
        /// identifier.
        /// </summary>
        public const string UI_ChatHornPanelPrefabPath = "moba/Prefabs/UI01/ChatSystem/ChatLaBaTips";

        //离线竞技场
        public const string UI_OffLineArena = "OffLineArena";
        /// <summary>
        /// The offline arena prefabs in this group end in "new", including the result panel, record
        /// and range panels, while their identifiers do not.
        /// </summary>
        public const string UI_OffLineArenaPrefabPath = "moba/Prefabs/UI01/OffLineArena/OffLineArenanew";

        public const string UI_OffLineArenaPause = "OffLineArenaPause";
        public const string UI_OffLineArenaPausePrefabPath = "moba/Prefabs/UI01/OffLineArena/OffLineArenaPausenew";

        //异步场结果界面
        public const string UI_GamePlay_ArenaResultPanel = "OffLineArenaResultPanel";
        public const string UI_GamePlay_ArenaResultPanelPrefabPath = "moba/Prefabs/UI01/OffLineArena/OffLineArenaResultPanelnew";

        //异步场对战记录
        public const string UI_OffLineArenaRecord = "OffLineArenaRecord";
        public const string UI_OffLineArenaRecordPrefabPath = "moba/Prefabs/UI01/OffLineArena/OffLineArenaRecordnew";

        public const string UI_OffLinePowerOuputTips = "OffLinePowerOuputTips";

        /// <summary>
        /// The power output tip resolves under UI/PVESystem/OffLineArenaSystem, unlike the other
        /// offline arena prefabs in UI01/OffLineArena.
        /// </summary>
        public const string UI_OffLinePowerOuputTipsPrefabPath =
            "moba/Prefabs/UI/PVESystem/OffLineArenaSystem/OffLinePowerOuputTips";

        //英雄选择界面
        public const string UI_PVEHeroSelecet = "PVEHeroSelecet";
        /// <summary>
        /// The constant name and the value both use the spelling "Selecet". The prefab adds a "new"
        /// suffix.
        /// </summary>
        public const string UI_PVEHeroSelecetPrefabPath = "moba/Prefabs/UI01/OffLineArena/PVEHeroSelecetnew";

        //离线竞技场排名界面
        public const string UI_OfflineArenaRange = "OffLineRange";
        /// <summary>
        /// The identifier "OffLineRange" keeps the capital "L", while the constant name uses
        /// "Offline". Comparisons use the value.
        /// </summary>
        public const string UI_OfflineArenaRangePrefabPath = "moba/Prefabs/UI01/OffLineArena/OffLineRangenew";

        public const string UI_VIPRecharge = "VIPRecharge";
        public const string UI_VIPRechargePrefabPath = "moba/Prefabs/UI01/Recharge/VIPRecharge";

        public const string UI_VIPWeeklyGifts = "VIPWeeklyGifts";
        /// <summary>
        /// The weekly gifts identifier resolves to "WeeklyPackage" in the Recharge folder.
        /// </summary>
        public const string UI_VIPWeeklyGiftsPrefabPath = "moba/Prefabs/UI01/Recharge/WeeklyPackage";

        public const string UI_VIPRechargeReturnGifts = "";
        public const string UI_VIPRechargeReturnGiftsPrefabPath = "moba/Prefabs/UI01/Recharge/RechargeReturnTips";

        public const string UI_RecharDelayInfo = "RecharDelayInfo";
        /// <summary>
        /// The recharge delay identifier and its prefab share the spelling "RecharDelayInfo".
        /// </summary>
        public const string UI_RecharDelayInfoPrefabPath = "moba/Prefabs/UI01/Recharge/RecharDelayInfo";

        //排位赛
        //排位赛主界面
        public const string UI_Qualifying = "QualifyingUI";
        /// <summary>
        /// The qualifying UI, scoreboard and honor panel share UI01/Qualifying, and each identifier
        /// value equals its file name.
        /// </summary>
        public const string UI_QualifyingPrefabPath = "moba/Prefabs/UI01/Qualifying/QualifyingUI";
        //记分牌
        public const string UI_PVPScoreBoard = "PVPScoreBoard";
        public const string UI_PVPScoreBoardPrefabPath = "moba/Prefabs/UI01/Qualifying/PVPScoreBoard";

        //荣誉成就界面

        public const string UI_RoleHonorPanel = "RoleHonorPanel";
        public const string UI_RoleHonorPanelPrefabPath = "moba/Prefabs/UI01/Qualifying/RoleHonorPanel";

        //战斗伤害统计界面
        public const string UI_BattleDamageStatics = "BattleDamageStatics";
        /// <summary>
        /// The damage statistics identifier "BattleDamageStatics" resolves to "DamageStatics" under
        /// UI01/Result.
        /// </summary>
        public const string UI_BattleDamageStaticsPrefabPath = "moba/Prefabs/UI01/Result/DamageStatics";

        public const string UI_ChallengePanel = "ChallengePanel";
        /// <summary>
        /// The challenge panel resolves under UI01/PVESystem, a different folder from the
        /// UI/PVESystem prefabs declared above.
        /// </summary>
        public const string UI_ChallengePanelPrefabPath = "moba/Prefabs/UI01/PVESystem/ChallengePanel";

        //守护者
        public const string UI_GuardPanel = "GuardPanel";
        /// <summary>
        /// The guard panel identifier "GuardPanel" resolves to "GuardPanel_01". The recommend and
        /// equip success prefabs below share the UI01/Guard folder.
        /// </summary>
        public const string UI_GuardPanelPrefabPath = "moba/Prefabs/UI01/Guard/GuardPanel_01";

        public const string UI_GuardRecommend = "GuardRecommend";
        public const string UI_GuardRecommendPrefabPath = "moba/Prefabs/UI01/Guard/GuardRecommend";

        public const string UI_GuardEquipSuccess = "GuardEquipSuccess";
        public const string UI_GuardEquipSuccessPrefabPath = "moba/Prefabs/UI01/Guard/GuardEquipSuccess";

    }
}
