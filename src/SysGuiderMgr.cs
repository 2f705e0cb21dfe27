/*
 * Keeps the client copy of the player's beginner-guide progress and starts out-of-battle guide
 * screens from it. GuideData holds a 70-byte buffer that UpdateSysGuiderData copies from the role
 * data. Flag bytes are read and written by index, a battle-guide section starts at byte 10, and
 * every SetSysguiderDataByIndex call sends the whole buffer back to the server. Entry hands an
 * entry point to NewSysGuiderHandle, which runs the guide checks for that entry in priority order.
 * A check that passes loads the interface named in dicGuiderEntryFun and makes its SysGuider
 * current. Init fills that name table and the linkage groups UpdateSysGuiderData applies, so it
 * has to run before either takes effect.
 */
using System;
using System.Collections.Generic;
using System.Net;
using JALBEREN;
using Moba;
using UnityEngine;

public class SysGuiderMgr
{
    /// <summary>
    /// Byte counts of the buffer's sections. Together they add to 70, the length every update
    /// request sends, and the battle-guide section begins at offset SYS_GUIDE_DATA_LEN (10).
    /// </summary>
    public const int SYS_GUIDE_DATA_LEN = 10;
    public const int BATTLE_GUIDE_DATA_LEN = 20;
    public const int SYS_OPEN_GUIDE_DATA_LEN = 20;
    public const int SYS_EX_GUIDE_DATA_LEN = 20;

    public const string FirstHeroVoice = "AudioEvent/Voice/New/xinshou_jichu26";
    public const string HeroCardVoice = "AudioEvent/Voice/New/jinbiniudan_05";
    public const string FirstHeroConfirm = "AudioEvent/Voice/New/pvemobajiaxue_07";
    /// <summary>
    /// Voice event played by the 5v5 tips dialog that PVPMobaGuider opens.
    /// </summary>
    public const string PVP5v5TipsVoice = "AudioEvent/Voice/New/buchong_jiaoxue02";
    #region System Guider

    /// <summary>
    /// Sent as dwPara3 of every step record from RecordGuiderStep.
    /// </summary>
    private const byte NEW_GUIDER_FLAG = 112;

    /// <summary>
    /// Each value is a byte index into GuideData.szData, so it must stay below 70. The explicit 51
    /// and 0x3e (62) restart the numbering: the first block uses bytes 0 to 8, PVPResultShare to
    /// RunesGuide take 51 to 61, and SysForcePK01 to SysGuardGuide take 62 to 69, clear of the
    /// battle section at bytes 10 to 29.
    /// </summary>
    public enum SysGuideFlag:int{
        GetShenZhanShen = 0x0,
        GetJinLinNvShen,
        TalentSkill,
        Task,
        NewGuideFlag,
        BigBangSetting,
        Graduation,
        PVEHeroGuider,
        PVPHeroGuider,

        PVPResultShare = 51,
        GuidGraduationShare,
        GetShenZhanShenSkin,
        HeroLevelUpgradeGuider,
        HeroEquipmentUpgradeGuider,
        HeroNewWuzhishan,
        FirstPVPResultConfirm,
        AsynArena,
        PVP5v5MaxOpenGuide,
        NewTaskTips,
        RunesGuide,

        SysForcePK01 = 0x3e,
        SysForcePK02,
        QualiyingUnlock,
        PraiseGuide,
        SysDaluandouGuide,
        SysQualifyingGuide,
        NewPlayerTypeSeleted,   // 新手类型引导
        SysGuardGuide,
    }
    /// <summary>
    /// Shared static generator that Init replaces with a new one seeded from the clock each time it
    /// runs.
    /// </summary>
    public static System.Random random;
    /// <summary>
    /// Guide-progress buffer that stays null until UpdateSysGuiderData first runs; the getters
    /// index it directly, so they rely on that refresh having happened.
    /// </summary>
    static MOBAProtocol.BeginerGuideDataCS GuideData;

    /// <summary>
    /// While true, OnLoginResult ignores login results.
    /// </summary>
    static bool s_isLoginView = false;

    public static bool IsLoginView
    {
        get { return s_isLoginView; }
        set { s_isLoginView = value; }
    }

    /// <summary>
    /// True while a guide interface is being loaded (IsBlocking) or while the current guide uses
    /// the force trigger type.
    /// </summary>
    public static bool IsForceGuider
    {
        get
        {
			if(IsBlocking)
			{
				return true;
			}
            if (curSysguider != null && curSysguider.CurTriggerType == SYS_GUIDER_TRIGGERTYPE.TRIGGERTYPE_FORCE)
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Guide whose UI is running. BeginSysGuider sets it; FinishSysGuider, ForceEndGuider, InitNew
    /// and UnInit clear it.
    /// </summary>
    public static SysGuider curSysguider;
    /// <summary>
    /// Type passed to the last GuiderUILoad.Load; NewSysGuiderHandle sets it back to TYPE_SYS_NONE
    /// on paths where no guide starts.
    /// </summary>
    static SYS_GUIDER_TYPE lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
    public static bool EnableGuide;

    /// <summary>
    /// Cache for PVPRepeatGuiderMaxLevel, where 0 means not loaded yet.
    /// </summary>
    static int pvpRepeatGuiderMaxLevel;


    /// <summary>
    /// Defers one guide check until a message arrives, holding a single entry point and message
    /// name at a time.
    /// </summary>
    class WaitForDataReady
    {
        private UIEntryFun curEntryFun = UIEntryFun.ENTRY_NONE;
        private string curMsg = string.Empty;  
        
        public void WaitForMsg(UIEntryFun entryFun, string msg)
        {
            curEntryFun = entryFun;
            curMsg = msg;
            Messenger.AddListener(msg, OnMsgFinish);
        }  
        
        void OnMsgFinish()
        {
            // Unsubscribing before the rerun matters because NewSysGuiderHandle can call
            // WaitForMsg again and register a fresh listener.
            Messenger.RemoveListener(curMsg, OnMsgFinish);
            NewSysGuiderHandle(curEntryFun);
        }
    }
    /// <summary>
    /// Reached through CoreEntry.gameContext.SysGuider by the static 5v5 checks, which register on
    /// it while the PVP achievement data is not loaded.
    /// </summary>
    private WaitForDataReady waitForDataReady = new WaitForDataReady();

    /// <summary>
    /// Groups of flags that must finish together: UpdateSysGuiderData zeroes a whole group when any
    /// of its flags is still 0. InitNew fills it with SysForcePK01 and SysForcePK02.
    /// </summary>
    List<List<SysGuideFlag>> m_LinkageSysGuideFlagList = new List<List<SysGuideFlag>>();
    public List<List<SysGuideFlag>> LinkageSysGuideFlagList
    {
        get
        {
            return m_LinkageSysGuideFlagList;
        }
    }

    /// <summary>
    /// Flag-to-guide-type table that InitNew fills for the two forced PK flags.
    /// </summary>
    Dictionary<SysGuideFlag, SYS_GUIDER_TYPE> m_SysGuideFlagToGuideView = new Dictionary<SysGuideFlag, SYS_GUIDER_TYPE>();
    public Dictionary<SysGuideFlag, SYS_GUIDER_TYPE> SysGuideFlagToGuideView
    {
        get
        {
            return m_SysGuideFlagToGuideView;
        }
    }
    //默认策划阈值
    public static int PVPDaluandouGuideMinLevel = 5;

    /// <summary>
    /// Gray builds turn guides off. Most checks then report guides as done
    /// (GetBattleGuideDateByIndex returns 1, IsForceGuiderFinish returns true), while
    /// IsSysGuiderFinish returns false.
    /// </summary>
    public static bool IsGuideDisabled
    {
        get
        {
            return AppMgr.CurrentVersionType == AppMgr.VersionType.TYPE_GRAY;
        }
    }

    /// <summary>
    /// Raised by GuiderUILoad.Load and lowered in LoadFinish. While it is set, TriggerEnd returns
    /// false and IsForceGuider is true.
    /// </summary>
    public static bool IsBlocking
    {
        get;
        private set;
    }

    public static void ShowBlocker()
    {
        if (!IsBlocking)
        {
            IsBlocking = true;
        }
    }

    public static void HideBlocker()
    {
        if (IsBlocking)
        {
            IsBlocking = false;
        }
    }

    /// <summary>
    /// Returns false while a guide interface is loading. It returns true without asking the guide
    /// when guides are off, the message is not OnClick, or no guide is current; otherwise the
    /// current guide's OnTrigger decides.
    /// </summary>
    public static bool TriggerEnd(GameObject ui, string messageName)
    {
        if (IsBlocking)
        {
            return false;
        }
        if (IsGuideDisabled || messageName != "OnClick" || curSysguider == null)
        {
            return true;
        }
        return curSysguider.OnTrigger(ui, messageName);
    }

    /// <summary>
    /// Layout from byte 10 is a type byte that must be 0 or 1, a 2-byte big-endian length, then the
    /// flags from byte 13, so idx 4 reads szData[17]. A bad type byte or an out-of-range idx logs
    /// and returns 255, which callers comparing with 0 treat as done. Gray builds get 1 without
    /// touching the buffer.
    /// </summary>
    public static byte GetBattleGuideDateByIndex(int idx)
    {
        if (IsGuideDisabled)
        {
            return 1;
        }

        int startIdex = SYS_GUIDE_DATA_LEN; //表示战斗引导开始位置
        byte type = GuideData.szData[startIdex++];

        // BitConverter reads in machine order, so on little-endian hosts the bytes are swapped to
        // read the big-endian length.
        Int16 len1 = BitConverter.ToInt16(GuideData.szData, startIdex);
        startIdex = startIdex + 2;
        if (BitConverter.IsLittleEndian)
        {
            len1 = IPAddress.NetworkToHostOrder(len1);
        }
		if (type != 0x1 && type != 0x0) 
        {
            LOGHelper.LogError("guide data type error!!!");
            return 255;
        }
		// Only 17 flag bytes fit after the 3-byte header in the 20-byte section, so idx runs from
		// 0 to 16.
		if (idx >= BATTLE_GUIDE_DATA_LEN-3) 
        {
            LOGHelper.LogError("guide data length error!!!");
            return 255;
        }

        return GuideData.szData[startIdex + idx];
    }

    /// <summary>
    /// Changes only the local buffer and sends nothing. The change reaches the server with the next
    /// SendBattleGuiderStep or SetSysguiderDataByIndex, both of which copy the whole buffer.
    /// </summary>
    public static void SetBattleGuideDataByIndex(int idx, byte value)
    {
        if (GuideData == null)
        {
            return;
        }

        int startIdex = SYS_GUIDE_DATA_LEN; //表示战斗引导开始位置
        byte type = GuideData.szData[startIdex];
		if (type != 0x1 && type != 0x0) 
        {
            LOGHelper.LogError("guide data type error!!!");
            return;
        }

        // Stamps the header before the range check: type 1 at offset 10 and length 20 as
        // big-endian bytes 0x00 0x14 at offsets 11 and 12. This leaves startIdex at 13, where the
        // flags begin.
        GuideData.szData[startIdex++] = 0x1;
        Int16 len = (Int16)BATTLE_GUIDE_DATA_LEN;
        if (BitConverter.IsLittleEndian)
        {
            len = IPAddress.HostToNetworkOrder(len);
        }
        byte[] bytes = BitConverter.GetBytes(len);
        for (int i = 0; i < bytes.GetLength(0); i++)
        {
            GuideData.szData[startIdex++] = bytes[i];
        }

		if (idx >= BATTLE_GUIDE_DATA_LEN-3) 
        {
            LOGHelper.LogError("guide data length error!!!");
            return;
        }

        GuideData.szData[startIdex + idx] = value;
    }

    /// <summary>
    /// Sends the first 70 bytes of the buffer in an update request, and returns without sending
    /// before UpdateSysGuiderData has created the buffer.
    /// </summary>
    public static void SendBattleGuiderStep()
    {
        if (GuideData == null)
        {
            return;
        }

        MOBAProtocol.CSMsgReqBodyUnion body = new MOBAProtocol.CSMsgReqBodyUnion();
        body.construct((long)MOBAProtocol.CSMsgID.CSMSGID_UPDATEBEGINERGUIDEDATAREQ);

        GuideData.wDataLen = 70;
        body.stUpdateBeginerGuideDataReq.wDataLen = GuideData.wDataLen;
        Array.Copy(GuideData.szData, 0, body.stUpdateBeginerGuideDataReq.szData, 0, GuideData.wDataLen);

        CoreEntry.NetConnect.SendMsg(MOBAProtocol.CSMsgID.CSMSGID_UPDATEBEGINERGUIDEDATAREQ, 0, body);
    }

    /// <summary>
    /// Writes one byte and sends the whole 70-byte buffer as its own request, so any pending
    /// battle-section or direct szData changes go out with it. index must be below 70 and GuideData
    /// must exist. Setting the runes flag to 1 while runes are open also resets the activity
    /// popups.
    /// </summary>
    public static void SetSysguiderDataByIndex(int index, byte data)
    {
        MOBAProtocol.CSMsgReqBodyUnion body = new MOBAProtocol.CSMsgReqBodyUnion();
        body.construct((long)MOBAProtocol.CSMsgID.CSMSGID_UPDATEBEGINERGUIDEDATAREQ);

        GuideData.wDataLen = body.stUpdateBeginerGuideDataReq.wDataLen = 70;
        GuideData.szData[index] = data;
        Array.Copy(GuideData.szData, 0, body.stUpdateBeginerGuideDataReq.szData, 0, GuideData.wDataLen);

        CoreEntry.NetConnect.SendMsg(MOBAProtocol.CSMsgID.CSMSGID_UPDATEBEGINERGUIDEDATAREQ, 0, body);
        if (UIGlobalMethods.IsOpenRunes() && 
            index == (int)SysGuideFlag.RunesGuide &&
            data == 0x1)
        {
            ResetActivity();
        }
    }

    public static byte GetSysguiderDataByIndex(int index)
    {
        return GuideData.szData[index];
    }

    /// <summary>
    /// Rebuilds the buffer from the role data, zeroing an existing buffer first so bytes past the
    /// new wDataLen lose old values. Each linkage group is then checked: if any in-range flag is 0,
    /// every flag of the group is reset. For example, SysForcePK01 = 1 with SysForcePK02 = 0 makes
    /// both 0, so the forced PK guide starts again from its first step.
    /// </summary>
    public static void UpdateSysGuiderData()
    {
        LOGHelper.Log("[SysGuiderMgr:UpdateSysGuiderData] 更新引导数据");
        MOBAProtocol.RoleAllCS roleAllInfo = CoreEntry.gameContext.roleInfo.MobaAllInfo;
        if (GuideData == null)
        {
            GuideData = new MOBAProtocol.BeginerGuideDataCS();
        }
        else
        {
            for (int i = 0; i < GuideData.szData.Length; i++)
            {
                GuideData.szData[i] = 0;
            }
        }
        GuideData.wDataLen = roleAllInfo.stEx.stGuideData.wDataLen;
        Array.Copy(roleAllInfo.stEx.stGuideData.szData, 0, GuideData.szData, 0, GuideData.wDataLen);

        // Read from the shared manager instance, so the groups come from its InitNew; with no
        // groups, nothing is reset.
        List<List<SysGuideFlag>> linkageList = CoreEntry.gameContext.SysGuider.LinkageSysGuideFlagList;
        for (int listIndex = 0; listIndex < linkageList.Count; listIndex++)
        {
            bool allFinished = true;
            List<SysGuideFlag> flags = linkageList[listIndex];
            for (int flagIndex = 0; flagIndex < flags.Count; flagIndex++)
            {
                int dataIndex = (int)flags[flagIndex];
                if (dataIndex >= 0 && dataIndex < GuideData.szData.Length && GuideData.szData[dataIndex] == 0)
                {
                    allFinished = false;
                    break;
                }
            }
            if (!allFinished)
            {
                for (int flagIndex = 0; flagIndex < flags.Count; flagIndex++)
                {
                    GuideData.szData[(int)flags[flagIndex]] = 0;
                }
            }
        }
    }

    /// <summary>
    /// Records the guider step.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="param1">Param1.</param>
    /// <param name="parma2">Para2.</param>
	public static void RecordGuiderStep(GUIDER_TYPE type, uint param1, uint parma2)
    {
        // Sends a step record with type as the step ID and leaves GuideData untouched.
        MOBAProtocol.CSMsgReqBodyUnion body = new MOBAProtocol.CSMsgReqBodyUnion();
        body.construct((long)MOBAProtocol.CSMsgID.CSMSGID_RECORDGUIDESTEPREQ);

        body.stRecordGuideStepReq.dwStepID = (uint)type;
        body.stRecordGuideStepReq.dwPara1 = param1;
        body.stRecordGuideStepReq.dwPara2 = parma2;
        body.stRecordGuideStepReq.dwPara3 = NEW_GUIDER_FLAG;  // 表示新引导阶段

        CoreEntry.NetConnect.SendMsg(MOBAProtocol.CSMsgID.CSMSGID_RECORDGUIDESTEPREQ, 0, body);
    }

    /// <summary>
    /// Ends the running guide. If GuideData exists and SysForcePK01 is still 0, that flag is set to
    /// 1 in the local buffer only, with no request sent.
    /// </summary>
    public static void ForceEndGuider()
    {
        if (curSysguider != null)
        {
            if (GuideData != null && GetSysguiderDataByIndex((int)SysGuideFlag.SysForcePK01)==0)
            {
                GuideData.szData[(int)SysGuideFlag.SysForcePK01] = 1;
            }
            curSysguider.OnEnd();
            curSysguider = null;
        }
    }

    /// <summary>
    /// 5V5引导是否完成
    /// </summary>
    /// <returns></returns>
    public static bool IsForceGuiderFinish()
    {
        if (IsGuideDisabled)
        {
            return true;
        }
        
        // With runes open, the runes flag alone decides. Otherwise the crystal battle byte
        // decides, and an error result of 255 also counts as finished.
        if (UIGlobalMethods.IsOpenRunes())
        {
            if (GetSysguiderDataByIndex((int)SysGuideFlag.RunesGuide) == 0)
            {
                return false;
            }
            return true;
        }
        if (GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_CRYSTRAL) == 0)
        {
            return false;
        }
        return true;
    }
    #endregion
    #region SysGuider New Implements
    /// <summary>
    /// Builds the table from guide type and entry point to the interface name shown for that step,
    /// plus the linkage groups. Everything is cleared first, so a repeated Init does not hit
    /// duplicate-key errors from Dictionary.Add. The runes entries exist only if runes were open
    /// when this ran, and GetUIName returns null for any pair left out.
    /// </summary>
    void InitNew()
    {
        dicGuiderEntryFun.Clear();
       
        // Force PK + TdHero
        Dictionary<UIEntryFun, string> dic = new Dictionary<UIEntryFun, string>();
        dic.Add(UIEntryFun.START_ENTRY, "SysPVPForceGuiderStep1");
        dic.Add(UIEntryFun.PVP_BATTLE_ENTRY, "SysPVPForceGuiderStep2");
        dic.Add(UIEntryFun.PVPTEAM_ENTRY, "SysPVPForceGuiderStep3");
        dicGuiderEntryFun.Add(SYS_GUIDER_TYPE.TYPE_SYS_FORCE_PK, dic);
        
        dic = new Dictionary<UIEntryFun, string>();
        dic.Add(UIEntryFun.PVP_HEROSELECT, "SysPVPForceGuiderStep5");
        dicGuiderEntryFun.Add(SYS_GUIDER_TYPE.TYPE_SYS_FORCE_PK02, dic);

        dic = new Dictionary<UIEntryFun, string>();
        dic.Add(UIEntryFun.PVP_HEROSELECT, "SysPVPRandomGuider");
        dicGuiderEntryFun.Add(SYS_GUIDER_TYPE.TYPE_SYS_RANDOMPVP, dic);

        // Skill & WeaponUp
        dic = new Dictionary<UIEntryFun, string>();
        dic.Add(UIEntryFun.START_ENTRY, "SysTalentSkillGuideStep1");
        dic.Add(UIEntryFun.TALENT_SKILL_ENTRY, "SysTalentSkillGuideStep2");
        dicGuiderEntryFun.Add(SYS_GUIDER_TYPE.TYPE_SYS_TALENT_SKILL, dic);

        // Task
        dic = new Dictionary<UIEntryFun, string>();
        dic.Add(UIEntryFun.START_ENTRY, "SysTaskGuideStep1");
        dic.Add(UIEntryFun.TASK_ENTRY, "SysTaskGuideStep2");
        dicGuiderEntryFun.Add(SYS_GUIDER_TYPE.TYPE_SYS_TASK, dic);

        // Repeat PK
        dic = new Dictionary<UIEntryFun, string>();
        dic.Add(UIEntryFun.START_ENTRY, "SysPVPRepeaterGuider");
        dic.Add(UIEntryFun.PVP_BATTLE_ENTRY, "SysPVPRepeaterGuiderStep2");
        dic.Add(UIEntryFun.QUALIFYING_ENTRY, "SysPVPQualifyingGuiderStep");
        dicGuiderEntryFun.Add(SYS_GUIDER_TYPE.TYPE_SYS_REPEAT_PVP, dic);

        // PVP School Guider
        dic = new Dictionary<UIEntryFun, string>();
        dic.Add(UIEntryFun.PVP_BATTLE_ENTRY, "SysPVPSchoolGuiderStep1");
        dic.Add(UIEntryFun.SCHOOL, "SysPVPSchoolGuiderStep2");
        dicGuiderEntryFun.Add(SYS_GUIDER_TYPE.TYPE_SYS_SCHOOL_PVP, dic);

        // Setting Guider
        dic = new Dictionary<UIEntryFun, string>();
        dic.Add(UIEntryFun.SYSTEMSETING_ENTRY, "SysSettingGuider");
        dicGuiderEntryFun.Add(SYS_GUIDER_TYPE.TYPE_SYS_SETTING, dic);

        // Setting PVP Hero Guider
        dic = new Dictionary<UIEntryFun, string>();
        dic.Add(UIEntryFun.PVP_BATTLE_ENTRY, "SysPVPHeroGuideStep1");
        dic.Add(UIEntryFun.PVP_HERO_LIST_ENTRY, "SysPVPHeroGuideStep2");
        dicGuiderEntryFun.Add(SYS_GUIDER_TYPE.TYPE_SYS_PVPHERO, dic);

        // PVP Advance Guider
        dic = new Dictionary<UIEntryFun, string>();
        dic.Add(UIEntryFun.START_ENTRY, "SysPVPAdwanceGuiderStep1");
        dic.Add(UIEntryFun.PVP_BATTLE_ENTRY, "SysPVPAdwanceGuiderStep2");
        dic.Add(UIEntryFun.SCHOOL, "SysPVPAdwanceGuiderStep3");
        dicGuiderEntryFun.Add(SYS_GUIDER_TYPE.TYPE_SYS_ADWANCE, dic);

        // Asyn Arena Guider
        dic = new Dictionary<UIEntryFun, string>();
        dic.Add(UIEntryFun.OffLineArena, "SysAsynArenaGuideStep1");
        dic.Add(UIEntryFun.PVE_HEROSELECT_ENTRY, "SysAsynArenaGuideStep2");
        dicGuiderEntryFun.Add(SYS_GUIDER_TYPE.TYPE_SYS_ASYN_ARENA, dic);

        // Guard Guider
        dic = new Dictionary<UIEntryFun, string>();
        dic.Add(UIEntryFun.START_ENTRY, "SysGuardGuideStep1");
        dic.Add(UIEntryFun.Guard_Entry, "SysGuardGuideStep2");
        dicGuiderEntryFun.Add(SYS_GUIDER_TYPE.TYPE_SYS_GUARD, dic);

        // 主宰引导
        if (UIGlobalMethods.IsOpenRunes())
        {
            dic = new Dictionary<UIEntryFun, string>();
            dic.Add(UIEntryFun.START_ENTRY, "SysRunesGuidStep1");
            dic.Add(UIEntryFun.Rune_Entry, "SysRunesGuidStep2");
            dicGuiderEntryFun.Add(SYS_GUIDER_TYPE.TYPE_SYS_Runes, dic);
        }

        //Linkage SysGuide Between current data, add new reference
        curSysguider = null;
        m_LinkageSysGuideFlagList.Clear();
        m_SysGuideFlagToGuideView.Clear();

        List<SysGuideFlag> temp_list = new List<SysGuideFlag>();

        temp_list.Add(SysGuideFlag.SysForcePK01);
        temp_list.Add(SysGuideFlag.SysForcePK02);
        m_LinkageSysGuideFlagList.Add(temp_list);

        m_SysGuideFlagToGuideView.Add(SysGuideFlag.SysForcePK01, SYS_GUIDER_TYPE.TYPE_SYS_FORCE_PK);
        m_SysGuideFlagToGuideView.Add(SysGuideFlag.SysForcePK02, SYS_GUIDER_TYPE.TYPE_SYS_FORCE_PK02);
    }
    #endregion
    #region Current Method Implements

    /// <summary>
    /// Returns null when the type has no table or its table has no entry for fun. Callers pass the
    /// result straight to UIManager.
    /// </summary>
    private string GetUIName(SYS_GUIDER_TYPE type, UIEntryFun fun)
    {
        if (dicGuiderEntryFun.ContainsKey(type))
        {
            Dictionary<UIEntryFun, string> dic = dicGuiderEntryFun[type];
            if (dic.ContainsKey(fun))
            {
                return dic[fun];
            }
        }
        return null;
    }


    /// <summary>
    /// 设置战斗中新里程碑的完成（给新手礼包展示，pvpresult，结算界面的）
    /// </summary>
    static void SetPvp5v5BattleGuideFastFinished()
    {
        // The first-5v5-win reward is requested only when no server data exists for hero ID 28.
        MOBAProtocol.HeroDataCS sound = Moba.HeroCache.GetHeroSeverDataByID(28);
        if (sound == null)
        {
            MOBAProtocol.CSMsgReqBodyUnion body = new MOBAProtocol.CSMsgReqBodyUnion();
            body.construct((long)MOBAProtocol.CSMsgID.CSMSGID_CLIENTREWARDREQ);
            body.stClientRewardReq.iType = (int)MOBAProtocol.REWARD_TYPE.REWARD_TYPE_FIRST5V5WIN;
            CoreEntry.NetConnect.SendMsg(MOBAProtocol.CSMsgID.CSMSGID_CLIENTREWARDREQ, 0, body);
        }
        // The battle byte is set locally only; the SetSysguiderDataByIndex call after it sends it
        // with the rest of the buffer, so this order matters.
        SetBattleGuideDataByIndex((int)GuideCommonType.TYPE_GUIDE_BIGBANG_SETTING, 0x1);
        SetSysguiderDataByIndex((int)SysGuideFlag.GetJinLinNvShen, 0x1);           //打一场5v5对战获得碎星者（发送rewardReq 5v5对战领取）
    }

    /// <summary>
    //设置excellent player 状态下的相应礼包和引导数据为完成
    /// </summary>
    static void SetSysguiderDataForBrilliantPlayer()
    {
        // Marks the whole starter chain done and stores SMART as the player type. Each
        // SetSysguiderDataByIndex sends its own request, and SetPvp5v5BattleGuideFastFinished may
        // add a reward request. Gray builds change nothing.
        if (!IsGuideDisabled)
        {
            SetSysguiderDataByIndex((int)SysGuideFlag.NewPlayerTypeSeleted, (byte)UIModel_NewPlayerEntry.e_IdenfiedType.SMART);

            SetBattleGuideDataByIndex((int)GuideCommonType.TYPE_GUIDE_PVP5V5, 0x1);
            SetSysguiderDataByIndex((int)SysGuideFlag.GetShenZhanShen, 0x1);
            SetPvp5v5BattleGuideFastFinished();
            SetSysguiderDataByIndex((int)SysGuideFlag.SysForcePK01, 0x1);
            SetSysguiderDataByIndex((int)SysGuideFlag.SysForcePK02, 0x1);
            SetSysguiderDataByIndex((int)SysGuideFlag.TalentSkill, 0x1);    //技能天赋引导
            SetSysguiderDataByIndex((int)SysGuideFlag.Task, 0x1);           //日常任务引导
            if (UIGlobalMethods.IsOpenRunes())
            {
                SetSysguiderDataByIndex((int)SysGuideFlag.RunesGuide, 0x1); //主宰引导
            }

            SetSysguiderDataByIndex((int)SysGuideFlag.SysGuardGuide, 0x1);
        }
    }

    /// <summary>
    /// 只针对PVP5v5引导（包括非强制引导）
    /// 强制引导一定会开启；
    /// 非强制引导(全屏强制高亮)一定会开启
    /// </summary>
    /// <returns></returns>
    public static bool PVPNewGuider()
    {
        // Returns false once the 5v5 battle byte is nonzero, unless the stored type is SMART.
        // Otherwise there are three cases. A BrilliantPlayer (per the battle manager) whose stored
        // type is not 2 gets the chain marked done and the operation guide. Stored type 2 plays
        // the operation guide only while guides are on and the crystal byte is 0. Anyone else has
        // the 5v5 milestone marked finished and gets the new-player guide.
        if (GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_PVP5V5) != 0 &&
            GetSysguiderDataByIndex((int)SysGuiderMgr.SysGuideFlag.NewPlayerTypeSeleted) != (byte)UIModel_NewPlayerEntry.e_IdenfiedType.SMART)
        {
            return false;
        }

        if (GetSysguiderDataByIndex((int)SysGuideFlag.NewPlayerTypeSeleted) != 0x2
            && BattleGuideMgr.Inst != null
            && BattleGuideMgr.Inst.curPlayerType == NewPlayerType.BrilliantPlayer)
        {
            LOGHelper.Log("PlayGuideById(OperationGuide)");
            SetSysguiderDataForBrilliantPlayer();
            BattleGuideMgr.Inst.PlayGuideById(BattleGuideMgr.GuideType.OperationGuide);
        }
        else if (GetSysguiderDataByIndex((int)SysGuideFlag.NewPlayerTypeSeleted) == 0x2)   //excellentPlayer
        {
            if (!IsGuideDisabled && GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_CRYSTRAL) == 0)
            {
                //fast guide operation 
                BattleGuideMgr.Inst.PlayGuideById(BattleGuideMgr.GuideType.OperationGuide);
            }
            else
            {
                return false;
            }
        }
        else
        {
            LOGHelper.Log("PlayGuideById(0)");
            SetPvp5v5BattleGuideFastFinished();
            BattleGuideMgr.Inst.PlayGuideById(BattleGuideMgr.GuideType.NewPlayer);
        }
        return true;
    }

    /// <summary>
    /// 魔芋师弟对话
    /// </summary>
    /// <param name="_enterShowHero">需求是：点击了5v5按钮后就出对话，进入界面时不需要的出对话 </param>
    /// <returns></returns>
    public static bool PVPMobaGuider(bool _enterShowHero = false)
    {
        LOGHelper.Log("[SysGuiderMgr:PVPMobaGuider]_enterShowHero = ", _enterShowHero);
        // Fetched before any flag changes; null means no server data exists for hero ID 28.
        MOBAProtocol.HeroDataCS sound = Moba.HeroCache.GetHeroSeverDataByID(28);
        // When the battle manager reports the 5v5 battle guide and _enterShowHero is true, the
        // hero-28 award panel is shown once, guarded by GetJinLinNvShen, and the method returns
        // false either way.
        if (BattleGuideMgr.Inst.IsPvp5v5BattleGuide(true))
        {
            if (_enterShowHero)
            {
                if (GetSysguiderDataByIndex((int)SysGuideFlag.GetJinLinNvShen) == 0)
                {
                    Moba.AwardHeroMgr.ShowPanel(28, true, "UI", true, null, 0);
                    SetSysguiderDataByIndex((int)SysGuideFlag.GetJinLinNvShen, 0x1);           //打一场5v5对战获得碎星者（发送rewardReq 5v5对战领取）
                }
                return false;
            }
        }
        // Otherwise, with no hero-28 data and the flag still 0, it blurs the view and opens the
        // tips dialog and returns true. Closing the dialog runs OnPVPGuideDialogClosed, which
        // starts the 5v5 battle guide.
        if (sound == null && GetSysguiderDataByIndex((int)SysGuideFlag.GetJinLinNvShen) == 0)
        {
            Messenger.Broadcast("UI_StartBlur");
            UIManager.Instance.EnableInterface("XiaoShiMeiGuide", new XiaoShiMeiDialogGuide.DialogContent(CoreEntry.dataMgr.GetString(11609), CoreEntry.dataMgr.GetString(11610), PVP5v5TipsVoice, OnPVPGuideDialogClosed), false);
            return true;
        }
        return false;
    }
    public static void OnPVPGuideDialogClosed()
    {
        BattleGuideMgr.Inst.PlayGuideById(BattleGuideMgr.GuideType.Pvp5v5BattleGuide);
    }

    #region PVP 5V5

    /// <summary>
    /// Starts the first forced PK step when the crystal byte is 0, the player has no 5v5 matches
    /// and SysForcePK01 is 0. If the achievement data is not loaded yet, it waits for
    /// UI_PvpAchievementUpdate and returns true, so callers stop their chain as though a guide had
    /// started. That message later reruns NewSysGuiderHandle for the same entry.
    /// </summary>
    static bool SysPVPGuiderFor5v5(UIEntryFun entryfun)
    {
        LOGHelper.Log("[SysGuiderMgr:SysPVPGuiderFor5v5] entryFun = ", entryfun);
        if (GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_CRYSTRAL) != 0)
        {
            return false;
        }
        
        MOBAProtocol.PvpAchievementInfoCS pvpInfo = RoleInfoCache.PvpAchievementInfo;
        if (pvpInfo == null || !RoleInfoCache.IsPvpAchievementGet)
        {
            CoreEntry.gameContext.SysGuider.waitForDataReady.WaitForMsg(entryfun, "UI_PvpAchievementUpdate");
            return true;
        }

        LOGHelper.Log("[SysGuiderMgr:SysPVPGuiderFor5v5] dw5V5Count = ", pvpInfo.dw5V5Count);
        if (pvpInfo.dw5V5Count == 0)
        {
            LOGHelper.Log("[SysGuiderMgr:SysPVPGuiderFor5v5] SysForcePK01 = ", GetSysguiderDataByIndex((int)SysGuideFlag.SysForcePK01));

            if (GetSysguiderDataByIndex((int)SysGuideFlag.SysForcePK01) == 0)
            {
                GuiderUILoad.Load(entryfun, SYS_GUIDER_TYPE.TYPE_SYS_FORCE_PK);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Handles the second forced PK step. With zero 5v5 matches it returns true even when nothing
    /// loads (SysForcePK01 not exactly 1 or SysForcePK02 nonzero), so the hero-select case skips
    /// resetting lastSysGuide. With one or more matches it returns false.
    /// </summary>
    static bool SysPVPGuiderFor5v502(UIEntryFun entryfun)
    {
        if (GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_CRYSTRAL) != 0)
        {
            return false;
        }

        MOBAProtocol.PvpAchievementInfoCS pvpInfo = RoleInfoCache.PvpAchievementInfo;
        if (pvpInfo == null || !RoleInfoCache.IsPvpAchievementGet)
        {
            CoreEntry.gameContext.SysGuider.waitForDataReady.WaitForMsg(entryfun, "UI_PvpAchievementUpdate");
            return true;
        }

        if (pvpInfo.dw5V5Count == 0)
        {
            if (GetSysguiderDataByIndex((int)SysGuideFlag.SysForcePK01) == 1 && GetSysguiderDataByIndex((int)SysGuideFlag.SysForcePK02) == 0)
            {
                GuiderUILoad.Load(entryfun, SYS_GUIDER_TYPE.TYPE_SYS_FORCE_PK02);
            }
            return true;
        }
        return false;
    }

    static bool SysPVPGuiderFor5v5Random(UIEntryFun entryfun)
    {
        if (BattleServerLogicCtrl.matchType == MOBAProtocol.MATCH_TYPE.MATCH_TYPE_RAND)
        {
            byte state = GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_RANDOMPVP);
            if (state == 0)
            {
                GuiderUILoad.Load(entryfun, SYS_GUIDER_TYPE.TYPE_SYS_RANDOMPVP);
                return true; 
            }
        }
        return false;
    }

    /// <summary>
    /// Counts as finished when achievement data is missing or not fetched, when any 5v5 match was
    /// played, or when both forced PK flags are 1. For example, a count of 0 with PK01 at 1 and
    /// PK02 at 0 gives false, so START_ENTRY offers no other guide.
    /// </summary>
    static bool IsPVPGuiderFor5v5Finish()
    {
        MOBAProtocol.PvpAchievementInfoCS pvpInfo = RoleInfoCache.PvpAchievementInfo;
        if (pvpInfo == null || !RoleInfoCache.IsPvpAchievementGet || pvpInfo.dw5V5Count > 0)
        {
            return true;
        }
        if(GetSysguiderDataByIndex((int)SysGuideFlag.SysForcePK01) == 1 && 	GetSysguiderDataByIndex((int)SysGuideFlag.SysForcePK02) == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Gray builds get false here, the opposite of the checks that treat disabled guides as done.
    /// Only the exact value 1 counts, so a stored 2 does not.
    /// </summary>
    public static bool IsSysGuiderFinish(SysGuideFlag flag)
    {
        if(IsGuideDisabled)
        {
            return false;
        }
        return GetSysguiderDataByIndex((int)flag) == 0x1;
    }
    #endregion
    /// <summary>
    /// Offered only before the crystal battle guide is done and while TalentSkill is 0. The flag is
    /// not set here; the TALENT_SKILL_ENTRY case sets it after a load.
    /// </summary>
    static bool SysTallentSkillGuider(UIEntryFun entryfun)
    {
        if (GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_CRYSTRAL) != 0)
        {
            return false;
        }
    	
        if (GetSysguiderDataByIndex((int)SysGuideFlag.TalentSkill) == 0)
        {
            GuiderUILoad.Load(entryfun, SYS_GUIDER_TYPE.TYPE_SYS_TALENT_SKILL);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Offered before the crystal battle guide is done and while Task is 0; the flag is not changed
    /// here.
    /// </summary>
    static bool SysTaskGuider(UIEntryFun entryFun)
    {
        if (GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_CRYSTRAL) != 0)
        {
            return false;
        }
        if (GetSysguiderDataByIndex((int)SysGuideFlag.Task) == 0)
        {
            // START_ENTRY always qualifies. Other entries need at least one activity or task whose
            // current value has reached its maximum, so a task at 5 of 5 qualifies and one at 4 of
            // 5 does not.
            bool bMeetCondition = false;

            if (entryFun == UIEntryFun.START_ENTRY)
            {
                bMeetCondition = true;
            }
            if (!bMeetCondition)
            {
                for (int index = 0, len = TaskCache.activityListData.wNum; index < len; index++)
                {
                    MOBAProtocol.PlayerActivityOneNewCS info = TaskCache.activityListData.astPlayerActivityList[index];
                    if (info.dwCurrentVal >= info.dwMaxVal)
                    {
                        bMeetCondition = true;
                        break;
                    }
                }
            }
            if (!bMeetCondition)
            {
                for (int index = 0, len = TaskCache.taskData.wNum; index < len; index++)
                {
                    MOBAProtocol.PlayerTaskOneCS info = TaskCache.taskData.astPlayerTaskList[index];
                    if (info.dwCurrentVal >= info.dwMaxVal)
                    {
                        bMeetCondition = true;
                        break;
                    }
                }
            }
            if (bMeetCondition)
            {
                GuiderUILoad.Load(entryFun, SYS_GUIDER_TYPE.TYPE_SYS_TASK);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Loads base config 310 on first use. Because 0 marks the cache as empty, a configured 0 or a
    /// failed lookup repeats the lookup on every read, and a failed lookup logs each time.
    /// </summary>
    public static int PVPRepeatGuiderMaxLevel
    {
        get
        {
            if (pvpRepeatGuiderMaxLevel == 0)
            {
                MobaResDBMeta.BaseConfig config = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.BaseConfig>(310);
                if (config != null)
                {
                    pvpRepeatGuiderMaxLevel = config.iValue;
                }
                else
                {
                    LOGHelper.LogError("[SysGuiderMgr] get PVPRepeatGuiderMaxLevel failed!");
                }
                return pvpRepeatGuiderMaxLevel;
            }
            return pvpRepeatGuiderMaxLevel;
        }
    }

    /// <summary>
    /// Runs only while the player is below the level limit. START_ENTRY always loads,
    /// PVP_BATTLE_ENTRY loads once the crystal byte is nonzero, and QUALIFYING_ENTRY loads while
    /// qualifying is open and SysQualifyingGuide is 0. No flag is written here.
    /// </summary>
    static bool SysPVPRepeatGuider(UIEntryFun entryFun)
    {
        if (RoleInfoCache.PlayerRoleLevel < (ulong)PVPRepeatGuiderMaxLevel)
        {
            if (entryFun == UIEntryFun.START_ENTRY)
            {
                GuiderUILoad.Load(entryFun, SYS_GUIDER_TYPE.TYPE_SYS_REPEAT_PVP);
                return true;
            }
            else if (entryFun == UIEntryFun.PVP_BATTLE_ENTRY)
            {
                if (GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_CRYSTRAL) == 0)
                {
                    return false;
                }
                GuiderUILoad.Load(entryFun, SYS_GUIDER_TYPE.TYPE_SYS_REPEAT_PVP);
                return true;
            }
            else if (entryFun == UIEntryFun.QUALIFYING_ENTRY)
            {
                if (UIGlobalMethods.IsOpenQualifying())
                {
                    if (GetSysguiderDataByIndex((int)SysGuideFlag.SysQualifyingGuide) == 0)
                    {
                        GuiderUILoad.Load(entryFun, SYS_GUIDER_TYPE.TYPE_SYS_REPEAT_PVP);
                        return true;
                    }
                }
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Has no flag of its own and loads every time the crystal byte is 0. In START_ENTRY it is
    /// reached only after the talent and task checks decline.
    /// </summary>
    static bool SysAdwanceSchollGuider(UIEntryFun entryFun)
    {
        if (GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_CRYSTRAL) == 0)
        {
            GuiderUILoad.Load(entryFun, SYS_GUIDER_TYPE.TYPE_SYS_ADWANCE);
            return true;
        }
        return false;
    }

    /// <summary>
    /// With runes open and the flag at 0, the guide loads only if bag item 7001 exists. Otherwise
    /// the flag is set to 1 and sent, which also resets the activity popups, so later calls skip
    /// it.
    /// </summary>
    static bool SysRunesGuider(UIEntryFun entryFun)
    {
        if (UIGlobalMethods.IsOpenRunes())
        {
            if (GetSysguiderDataByIndex((int)SysGuideFlag.RunesGuide) == 0)
            {
                MOBAProtocol.BagWareOneCS bagData = BagCache.GetBagWareOneCS(7001u);
                if (bagData != null)
                {
                    GuiderUILoad.Load(entryFun, SYS_GUIDER_TYPE.TYPE_SYS_Runes);
                    return true;
                }
                else
                {
                    SetSysguiderDataByIndex((int)SysGuideFlag.RunesGuide, 0x1);
                    return false;
                }
            }
        }
        return false;
    }
    
    /// <summary>
    /// Uses the reverse crystal condition of most checks: offered only once the crystal byte is
    /// nonzero and while SysGuardGuide is 0.
    /// </summary>
    static bool SysGuardGuider(UIEntryFun entryFun)
    {
        if (GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_CRYSTRAL) == 0)
        {
            return false;
        }
        if (GetSysguiderDataByIndex((int)SysGuideFlag.SysGuardGuide) == 0)
        {
            GuiderUILoad.Load(entryFun, SYS_GUIDER_TYPE.TYPE_SYS_GUARD);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Loads while the crystal byte is 0. After that, it loads only while battle byte 13 is 0 and
    /// at least five 5v5 matches were played, so crystal 1 with byte 13 at 0 and a count of 5
    /// loads, and a count of 4 does not.
    /// </summary>
    static bool SysPVPSchollGuider(UIEntryFun entryFun)
    {
        if (GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_CRYSTRAL) == 0)
        {
            GuiderUILoad.Load(entryFun, SYS_GUIDER_TYPE.TYPE_SYS_SCHOOL_PVP);
            return true;
        }
        else if (GetBattleGuideDateByIndex(13) == 0 && RoleInfoCache.PvpAchievementInfo != null && RoleInfoCache.PvpAchievementInfo.dw5V5Count >= 5)
        {
            GuiderUILoad.Load(entryFun, SYS_GUIDER_TYPE.TYPE_SYS_SCHOOL_PVP);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs once: when skin 10751 is owned and GetShenZhanShenSkin is 0, it hands the skin to
    /// AwardSkinMgr.SetDataCache and sets the flag, which sends the buffer.
    /// </summary>
    public static void PVPHaveSkinGuider()
    {
        if (HeroSkinMgr.IsPlayerHaveSkin(10751) && GetSysguiderDataByIndex((int)SysGuideFlag.GetShenZhanShenSkin) == 0)
        {
            CoreEntry.gameContext.AwardSkinMgr.SetDataCache(10751u, true);
            SetSysguiderDataByIndex((int)SysGuideFlag.GetShenZhanShenSkin, 0x01);
        }
    }

    /// <summary>
    /// Marks BigBangSetting done right after loading, before the guide ends, so the settings guide
    /// is offered once.
    /// </summary>
    static bool SysSettingGuider(UIEntryFun entryFun)
    {
        if (GetSysguiderDataByIndex((int)SysGuideFlag.BigBangSetting) == 0)
        {
            GuiderUILoad.Load(entryFun, SYS_GUIDER_TYPE.TYPE_SYS_SETTING);
            SetSysguiderDataByIndex((int)SysGuideFlag.BigBangSetting, 0x1);    
            return true;
        }
        return false;
    }

    static bool SysPVPHeroGuider(UIEntryFun entryFun)
    {
        if (GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_CRYSTRAL) != 0 &&
            GetSysguiderDataByIndex((int)SysGuideFlag.PVPHeroGuider) == 0 &&
            RoleInfoCache.PlayerRoleLevel >= (ulong)PVPRepeatGuiderMaxLevel)
        {
            GuiderUILoad.Load(entryFun, SYS_GUIDER_TYPE.TYPE_SYS_PVPHERO);
            return true;
        }
        return false;
    }
    //for pve 第一场引导
    static bool SysPVEChapterGuider(UIEntryFun entryFun)
    {
        FBDifTypeInfo info = ChapterDataCache.NormalFB.Get(MobaResDBMeta.MainlandDifficultyType.GAMEMAINLAND_DIFFICULTY_NORMAL);
        if (info != null && !info.IsChapterPass(1, 1))
        {
            GuiderUILoad.Load(entryFun, SYS_GUIDER_TYPE.TYPE_SYS_PVE_CHAPTER);
            return true;
        }
        return false;
    }

    static bool SysAsynArenaGuide(UIEntryFun entryFun)
    {
        if (GetSysguiderDataByIndex((int)SysGuideFlag.AsynArena) != 0)
        {
            return false;
        }

        if (OffLineArenaDataCache.HasOffLineArenaTeam(MOBAProtocol.AsyncArenaHeroType.ASYNCARENA_HERO_PVP1V1) || OffLineArenaDataCache.HasOffLineArenaTeam(MOBAProtocol.AsyncArenaHeroType.ASYNCARENA_HERO_PVP3V3))
        {
            if (lastSysGuide != SYS_GUIDER_TYPE.TYPE_SYS_ASYN_ARENA)
            {
                SetSysguiderDataByIndex((int)SysGuideFlag.AsynArena, 0x1);
                return false;
            }
        }
        GuiderUILoad.Load(entryFun, SYS_GUIDER_TYPE.TYPE_SYS_ASYN_ARENA);
        return true;
    }

    /// <summary>
    /// Clears curSysguider only if this guider is still current, so a newer guide that replaced it
    /// stays. The interface is then hidden by the name looked up for type and entry.
    /// </summary>
    public static void FinishSysGuider(SysGuider guider, UIEntryFun entryFun, SYS_GUIDER_TYPE type)
    {
        if (guider == curSysguider)
        {
            curSysguider = null;
        }
        UIManager.Instance.DisableInterface(CoreEntry.gameContext.SysGuider.GetUIName(type, entryFun), false);
    }


    /// <summary>
    /// Looks up the interface by name; if it exists, calls OnBegin on its SysGuider and makes that
    /// current, which is null when the object has no such component. Nothing changes when the
    /// interface is missing.
    /// </summary>
    static void BeginSysGuider(UIEntryFun entryFun, SYS_GUIDER_TYPE type)
    {
        GameObject uiguider = UIManager.Instance.GetInterface(CoreEntry.gameContext.SysGuider.GetUIName(type, entryFun));
        if (uiguider != null)
        {
            SysGuider sysguider = uiguider.GetComponent<SysGuider>();
            if (sysguider != null)
            {
                sysguider.OnBegin(entryFun, type);
            }
            curSysguider = sysguider;
        }
    }

	#region Pop Activity Panel
    /// <summary>
    /// Loads a guide interface. The static Load enables it and finishes at once, while an instance
    /// keeps the entry and type so OnShow can finish the same pair.
    /// </summary>
    class GuiderUILoad
    {
        private SYS_GUIDER_TYPE guiderType;
        private UIEntryFun entryFun = UIEntryFun.ENTRY_NONE;

        public GuiderUILoad(UIEntryFun entryfun, SYS_GUIDER_TYPE type)
        {
            entryFun = entryfun;
            guiderType = type;
        }

        public void OnShow(string name)
        {
            LoadFinish(entryFun, guiderType);
        }
        public void OnHide(string name) { }
        public void OnDestroy(string name) { }

        /// <summary>
        /// Order matters: the blocker goes up before the interface is enabled and comes down in
        /// LoadFinish, so TriggerEnd refuses input in between.
        /// </summary>
        public static void Load(UIEntryFun entryfun, SYS_GUIDER_TYPE type)
        {
            lastSysGuide = type;
            SysGuiderMgr.ShowBlocker();
            UIManager.Instance.EnableInterface(CoreEntry.gameContext.SysGuider.GetUIName(type, entryfun), null, false);
            LoadFinish(entryfun, type);
        }

        private static void LoadFinish(UIEntryFun entryfun, SYS_GUIDER_TYPE type)
        {
            SysGuiderMgr.HideBlocker();
            SysGuiderMgr.BeginSysGuider(entryfun, type);
        }
    }

    /// <summary>
    /// Resets sign-in data, turns SignCache.EnablePopActivity off and forces the next PopActivity
    /// to run outside the menu scenes.
    /// </summary>
    public static void ResetActivity()
    {
        SignCache.Reset();
        SignCache.EnablePopActivity = false;
        ForcePopActivited = true;
    }

    /// <summary>
    /// Lets PopActivity run in any scene for one run; PopActivity clears it again.
    /// </summary>
    public static bool ForcePopActivited = false;

    /// <summary>
    /// Keeps PopActivity to one run until a successful login or UnInit clears it.
    /// </summary>
    public static bool PopActivited = false;
    
    /// <summary>
    /// Set by the START_ENTRY case when no higher-priority guide took over; UnInit clears it.
    /// </summary>
    public static bool PopActiveFlag = false;

    
    /// <summary>
    /// Runs in the main menu, login or no scene, or anywhere when forced, and at most once until
    /// PopActivited is cleared. It preloads the 5v5 max-open tips while that flag is 0, then pops
    /// the next sign-in panel and clears the force flag.
    /// </summary>
    public static void PopActivity()
    {
        if (CoreEntry.transActionMgr.currentSceneType == SceneType.Mainmenu || CoreEntry.transActionMgr.currentSceneType == SceneType.Login || CoreEntry.transActionMgr.currentSceneType == SceneType.NONE || ForcePopActivited)
        {
            if (!PopActivited)
            {
                if (!SysGuiderMgr.IsGuideDisabled && GetSysguiderDataByIndex((int)SysGuideFlag.PVP5v5MaxOpenGuide) == 0)
                {
                    UIManager.Instance.PreLoadInterface("PVP5v5MaxOpenTips");
                }
                SignCache.PopNextPanel();
                PopActivited = true;
                ForcePopActivited = false;
            }
        }
    }
    
    #endregion
    /// <summary>
    /// Dispatches an entry point to its guide checks. Any running guide is ended first, though
    /// curSysguider keeps that reference until a new guide begins or the guide is finished
    /// elsewhere.
    /// </summary>
    private static void NewSysGuiderHandle(UIEntryFun entryFun)
    {
        LOGHelper.Log("[SysGuiderMgr:NewSysGuiderHandle] entryFun = ", entryFun);
        if (curSysguider != null)
        {
            curSysguider.OnEnd();
        }
        switch (entryFun)
        {
            case UIEntryFun.TALENT_SKILL_ENTRY:        // skillUI引导
                if (!SysGuiderMgr.IsGuideDisabled)
                {
                    // The talent flag is set and sent as soon as the guide loads, before the
                    // player completes it.
                    if (SysTallentSkillGuider(entryFun))
                    {
                        SetSysguiderDataByIndex((int)SysGuideFlag.TalentSkill, 0x1);
                    }
                    else
                    {
                        lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
                    }
                }
                break;
            case UIEntryFun.SCHOOL:
                if (!SysGuiderMgr.IsGuideDisabled)
                {
                    // The advanced school guide is tried first; if it declines, the PVP school
                    // guide is tried, and lastSysGuide is reset either way.
                    if (!SysAdwanceSchollGuider(entryFun))
                    {
                        SysPVPSchollGuider(entryFun);
                        lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
                    }
                }
                break;
            case UIEntryFun.Rune_Entry:
                if (!SysGuiderMgr.IsGuideDisabled && SysRunesGuider(entryFun))
                {
                }
                else
                {
                    lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
                }
                break;
            case UIEntryFun.QUALIFYING_ENTRY:
                if (!SysGuiderMgr.IsGuideDisabled && SysPVPRepeatGuider(entryFun))
                {
                }
                else
                {
                    lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
                }
                break;
            case UIEntryFun.START_ENTRY:
                if (!SysGuiderMgr.IsGuideDisabled)
                {
                    // Start-screen priority order is the forced 5v5 step, then the talent, task,
                    // advanced school, guard and runes guides, and each one that starts stops the
                    // sign-in popup panel. While the forced 5v5 steps are unfinished, the case
                    // ends here without setting PopActiveFlag.
                    if (SysPVPGuiderFor5v5(entryFun))
                    {
                        SignCache.DiablePopActivePanel();
                        break;
                    }
                    else if (IsPVPGuiderFor5v5Finish())
                    {
                        if (SysTallentSkillGuider(entryFun))
                        {
                            SignCache.DiablePopActivePanel();
                            break;
                        }
                        else if (SysTaskGuider(entryFun))
                        {
                            SignCache.DiablePopActivePanel();
                            break;
                        }
                        else if (SysAdwanceSchollGuider(entryFun))
                        {
                            SignCache.DiablePopActivePanel();
                            break;
                        }
                        else if (SysGuardGuider(entryFun))
                        {
                            SignCache.DiablePopActivePanel();
                            break;
                        }
                        else if (SysRunesGuider(entryFun))
                        {
                            SignCache.DiablePopActivePanel();
                            break;
                        }
                        else
                        {
                            // The repeat-PVP guide is skipped while the mini matching window is
                            // active, and PopActiveFlag is still set below whether or not it
                            // loads.
                            GameObject miniMatchingUI = UIManager.Instance.GetInterface("PVPMiniMatching");
                            if (miniMatchingUI == null || !miniMatchingUI.activeSelf)
                            {
                                SysPVPRepeatGuider(entryFun);
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                
                // Reached when guides are off or none of the checks above started a guide; a
                // repeat-PVP load also lands here.
                PopActiveFlag = true;
                lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
                break;
            case UIEntryFun.PVP_BATTLE_ENTRY:
                if (!SysGuiderMgr.IsGuideDisabled)
                {
                    // The PVP screen tries the forced 5v5 step, then the advanced school and PVP
                    // school guides, and the repeat guide only when no mode data exists or the
                    // catalog is skirmish.
                    if (SysPVPGuiderFor5v5(entryFun))
                    {
                        break;
                    }
                    else if (SysAdwanceSchollGuider(entryFun))
                    {
                        break;
                    }
                    else if (SysPVPSchollGuider(entryFun))
                    {}
                    else if (PVPEntryLogic.pvpModeUIData == null || PVPEntryLogic.pvpModeUIData.catalog == MOBAProtocol.MATCH_TYPE.MATCH_TYPE_SKRIMISH)
                    {
                        SysPVPRepeatGuider(entryFun);
                    }   
                }
                lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
                break;
            case UIEntryFun.PVPTEAM_ENTRY:
                if (!SysGuiderMgr.IsGuideDisabled)
                {
                    if (SysPVPGuiderFor5v5(entryFun))
                    {
                        break;
                    }
                    lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
                }
                break;
            case UIEntryFun.PVP_HEROSELECT:
                if (!SysGuiderMgr.IsGuideDisabled)
                {
                    if (SysPVPGuiderFor5v502(entryFun))
                    {
                        break;
                    }
                    lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
                }
                break;
            case UIEntryFun.TASK_ENTRY: //UI_Task_New 
		        if (!SysGuiderMgr.IsGuideDisabled)
                {
                    //默认任务选项卡
                    if (SysTaskGuider(entryFun))
                    {
                        break;
                    }
                    lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
                }
                break;
            case UIEntryFun.SYSTEMSETING_ENTRY:
                if (!SysGuiderMgr.IsGuideDisabled)
                {
                    // The result is ignored: lastSysGuide is reset even when the settings guide
                    // loaded.
                    SysSettingGuider(entryFun);
                    lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
                }
                break;
            case UIEntryFun.Guard_Entry:
                if (!SysGuiderMgr.IsGuideDisabled && SysGuardGuider(entryFun))
                {
                }
                else
                {
                    lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
                }
                break;
            case UIEntryFun.MALL_ENTRY:
                // The mall entry also tries the runes guide.
                if (!IsGuideDisabled && SysRunesGuider(entryFun))
                {

                }
                else
                {
                    lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
                }
                break;
            default:
                {
                    lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
                    break;
                }
        }
    }

    /// <summary>
    /// Runs when the player leaves PVP matching between the two forced steps. SysForcePK01 is
    /// cleared in the local buffer only, and the first step is offered again for START_ENTRY.
    /// </summary>
    void OnGuiderPVPMatchingExit()
    {
        if (GetSysguiderDataByIndex((int)SysGuideFlag.SysForcePK01) == 0x1 && GetSysguiderDataByIndex((int)SysGuideFlag.SysForcePK02) == 0x0)
        {
            GuideData.szData[(int)SysGuideFlag.SysForcePK01] = (byte)0;
            SysPVPGuiderFor5v5(UIEntryFun.START_ENTRY);
        }
    }
	#region 监听服务器推送消息的引导处理
    /// <summary>
    /// Maps guide type, then entry point, to an interface name; InitNew fills it and GetUIName
    /// reads it.
    /// </summary>
    Dictionary<SYS_GUIDER_TYPE, Dictionary<UIEntryFun, string>> dicGuiderEntryFun = new Dictionary<SYS_GUIDER_TYPE, Dictionary<UIEntryFun, string>>();

	#endregion
	#region 与服务器请求准备登录时更新引导数据
    /// <summary>
    /// Ignored while IsLoginView is true; a successful login clears PopActivited so the next
    /// PopActivity can pop panels again.
    /// </summary>
    public void OnLoginResult(bool isSuccess)
    {
        LOGHelper.Log(new object[] { "[SysGuiderMgr:OnLoginResult] 更新引导数据 isSuccess = ", isSuccess, " IsLoginView = ", IsLoginView });
        if (IsLoginView)
        {
            return;
        }
        if (isSuccess)
        {
            LOGHelper.Log(new object[] { "[SysGuiderMgr:OnLoginResult] get Event_Login_loginMsg" });
            PopActivited = false;
        }
    }
	#endregion

    #endregion
    /// <summary>
    /// InitNew builds the name table and linkage groups. The seed ORs the low 32 bits of the tick
    /// count with the high 32 bits, both cast to int.
    /// </summary>
    public void Init()
    {
        InitNew();

        long tt = DateTime.Now.Ticks;
        random = new System.Random((int)(tt & 0xffffffffL) | (int)(tt >> 32));

        Messenger.AddListener("UI_GuiderPVPMatchingExit", OnGuiderPVPMatchingExit);
        Messenger.AddListener<bool>("UIEvent_Login_loginMsg", OnLoginResult);
    }

    /// <summary>
    /// Resets the static guide and popup state and drops the two subscriptions; GuideData and the
    /// name table are kept.
    /// </summary>
    public void UnInit()
    {
        curSysguider = null;
        lastSysGuide = SYS_GUIDER_TYPE.TYPE_SYS_NONE;
        ForcePopActivited = false;
        PopActivited = false;
        PopActiveFlag = false;
        Messenger.RemoveListener("UI_GuiderPVPMatchingExit", OnGuiderPVPMatchingExit);
        Messenger.RemoveListener<bool>("UIEvent_Login_loginMsg", OnLoginResult);
    }

    /// <summary>
    /// Public wrapper that sends every entry point through NewSysGuiderHandle.
    /// </summary>
    public static void Entry(UIEntryFun entryFun)
    {
        NewSysGuiderHandle(entryFun);
    }
}
