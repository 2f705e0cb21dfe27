/*
 * Drives in-game voice chat through the voice SDK held in m_CallApolloVoiceSDK, as a Unity
 * component that keeps a small state machine. Awake builds the SDK object when the config switch
 * allows it, and CreateVoice creates the engine and moves to Ready. A server join response calls
 * _JoinRoom and moves to Joining, and FixedUpdate polls the join result until InRoom or a timeout
 * sends it back to Ready. Team notifications keep three shared collections in step: member order,
 * member-to-role mapping and per-member talking flags. FixedUpdate refreshes the talking flags
 * once a second and broadcasts them to the UI, while the speaker and mic calls replay the player's
 * last choice once a join succeeds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Apollo;

public class VoiceManager : MonoBehaviour
{
    /// <summary>
    /// Value that m_callingTime is reset to whenever talking starts, ends or the room is cleared;
    /// nothing in this class counts it down.
    /// </summary>
    public static float VOICE_CALLING_TIME = 10f;
    
    /// <summary>
    /// Order matters: RealEndVoice uses "&gt;= Ready" to mean Ready, Joining or InRoom, which are
    /// the states where an engine exists.
    /// </summary>
    public enum VoiceState
    {
        None = 0,
        Ready = 1,
        Joining = 2,
        InRoom = 3
    }

    /// <summary>
    /// Created in Awake only when the switch is on, and nulled in OnDestroy. Most calls dereference
    /// it whenever the state is not None, so the state machine must never leave None while this is
    /// null.
    /// </summary>
    private IApolloVoice m_CallApolloVoiceSDK;
    //语音开关
    private bool m_ModeSwitch;

    /// <summary>
    /// None until CreateVoice succeeds, Ready after engine creation or ClearVoice, Joining after a
    /// started join, InRoom after FixedUpdate sees the join succeed.
    /// </summary>
    private VoiceState m_CurrentState;

    public bool VOICE_MODE_SWITCH
    {
        get { return m_ModeSwitch; }
    }
    //麦克风开关
    private bool m_isOpenSpeaker;
    private bool m_lastIsOpenSpeaker;        //记录玩家最后一次语音开关操作，当语音成功后，还原

    private ulong m_VoiceRoomID;//语音房间ID
    private ulong m_VoiceKey;//语音房间KEY
    private uint m_RoomMemberID;
    public uint MemberIDSelf
    {
        get { return m_RoomMemberID; }
    }
    
    /// <summary>
    /// Default volume pushed to the SDK on every join call, on join success and on every set while
    /// an engine exists.
    /// </summary>
    private int m_speakerVolume = 95;
    public int SpeakerVolume
    {
        get { return m_speakerVolume; }
        set
        {
            m_speakerVolume = value; 
            // Before the engine exists, only the stored value changes; it is applied at the next
            // join.
            if(m_CurrentState != VoiceState.None && m_CallApolloVoiceSDK != null)
                m_CallApolloVoiceSDK._SetSpeakerVolume(m_speakerVolume);
        }
    }
    string m_openID;//语音APOLLO登录的OPENID
    private bool m_isCalling;                      //是否正在说话
    private bool m_lastIsCalling;                  //记录玩家最后一次说话状态，当加入语音成功后，直接打开说话功能
    private float m_callingTime;                   //最大说话时间
    private bool m_isLeader;                       //是否是队长
    private float m_lastGetStateTime = 0;          //最后一次刷新时间

    //玩家的状态暂时保留，队伍重新初始化的时候，可以直接获取状态（队长，说话状态）
    private Dictionary<uint, bool> m_MemberStateDic = new Dictionary<uint, bool>();
    /// <summary>
    /// Maps voice member ID to game role ID. GetMemberStateByRoleId searches it in reverse, and
    /// GetRoleIDByMemberID returns 0 for unknown members.
    /// </summary>
    private Dictionary<uint, ulong> m_RoleIDPair = new Dictionary<uint, ulong>();
    /// <summary>
    /// Gives the order in which FixedUpdate resets and broadcasts talking flags; it is rebuilt on
    /// each team notification.
    /// </summary>
    private List<uint> m_MemberList = new List<uint>();
    /// <summary>
    /// Buffer filled by _GetMemberState as (memberId, talking) int pairs, so at most 10 members are
    /// read: 20 / 2.
    /// </summary>
    private int[] _memberStateParam = new int[20];

    bool m_bShowDebugInfo;
    public bool ShowDebugInfo {
        get
        {
            return m_bShowDebugInfo;
        }
        set
        {
            m_bShowDebugInfo = value;
        }
    }

    //建立成功语音
    public void OnNetJoinRoomResponse(MOBAProtocol.CSPlayerVoipInfo info)
    {
        // No engine or no SDK object, so no join can be attempted; the log records whether engine
        // creation failed.
        if (m_CurrentState == VoiceState.None || m_CallApolloVoiceSDK == null)
        {
            LOGHelper.LogWarning("[VoiceManager]:OnNetJoinRoomResponse cannot process, current state="+m_CurrentState+
                " m_CallApolloVoiceSDK is "+ ((m_CallApolloVoiceSDK != null)?"not null":"null"));
            LOGHelper.LogWarning("[VoiceManager]:OnNetJoinRoomResponse is create voice engine failed ? " + m_isCreateVoiceEngineFailed);
            return;
        }

        // Joining or InRoom: the same room and member ID means a repeated response and is ignored.
        // Any other room is left with ClearVoice first, which also resets the state to Ready so
        // the join below can go ahead.
        if (m_CurrentState != VoiceState.Ready)
        {
            LOGHelper.LogWarning("[VoiceManager]:OnNetJoinRoomResponse voice state error. current state="+m_CurrentState);
            //当前如果已经是这个的状态的话，直接返回
            if (m_VoiceRoomID == info.ullRoomID && m_RoomMemberID == info.dwMemberID)
            {
                LOGHelper.Log("当前已经在这个房间里面了");
                return;
            }
            else
            {
                LOGHelper.Log("换了房间，退出");
                ClearVoice();
            }
        }

        // These are stored before the openid check, so ClearVoice can later quit this room with
        // them even if the join below never runs.
        m_VoiceRoomID = info.ullRoomID;
        m_VoiceKey = info.ullRoomKey;
        m_RoomMemberID = info.dwMemberID;

        m_isLeader = true;

        // Re-read here because the role's openid may have been empty when Awake ran.
        m_openID = JALBEREN.CoreEntry.gameContext.roleInfo.PlayerOpenID;

        LOGHelper.Log("[VoiceManager]:OnNetJoinRoomResponse roomid=" + m_VoiceRoomID.ToString() +
            " memberid=" + m_RoomMemberID.ToString() + " openid=" + m_openID);
        // Slots are pre-filled so every argument passed to _JoinRoom is a string even when the
        // server sends fewer than three addresses.
        String[] urlStr = new String[8];
        for (int j = 0; j < urlStr.Length; j++)
        {
            urlStr[j] = string.Empty;
        }


        // At most 8 entries are converted, but only the first three reach _JoinRoom.
        for (int i = 0; i < info.wAccessIpCount && i < 8; i++)
        {
            int host_ip = (int)info.astAccessList[i].dwIP;
            // The server address arrives as a raw 32-bit value; the byte order is swapped, the
            // result is written out as decimal text and IPAddress.TryParse reads that numeric form
            // back as an address.
            int hip = System.Net.IPAddress.NetworkToHostOrder(host_ip);
            uint ip = (uint)hip;
            System.Net.IPAddress _ip = System.Net.IPAddress.None;
            bool bRet = System.Net.IPAddress.TryParse(ip.ToString(), out _ip);
            if (bRet)
            {
                urlStr[i] = "udp://" + _ip.ToString() + ":" + info.astAccessList[i].dwPort.ToString(); ;
                LOGHelper.Log("[VoiceManager]:OnNetJoinRoomResponse url" + i.ToString() + ":" + urlStr[i]);
            }
            else
            {
                urlStr[i] = string.Empty;
                LOGHelper.LogError("[VoiceManager]:OnNetJoinRoomResponse hostip parse is failed. host_ip=" + hip);
            }
        }

        // Without an openid the join is skipped and the state stays as it was, Ready in the normal
        // path.
        if (string.IsNullOrEmpty(m_openID))
        {
            LOGHelper.LogError("OnNetJoinRoomResponse openid is empty");
            return;
        }

        // The ulong IDs are cast unchecked to long, and the member ID keeps only its low 16 bits
        // as a short. ClearVoice casts the same way, so join and quit use matching values.
        int ret = m_CallApolloVoiceSDK._JoinRoom(urlStr[0], urlStr[1], urlStr[2], (long)m_VoiceRoomID, (long)m_VoiceKey, (short)m_RoomMemberID, m_openID, 45000);
        if (ret == 0)
        {
            m_CallApolloVoiceSDK._SetSpeakerVolume(m_speakerVolume);
            m_CallApolloVoiceSDK._SetMemberCount(2);
            // A return of 0 only means the join started; FixedUpdate polls _GetJoinRoomResult
            // while in Joining.
            m_CurrentState = VoiceState.Joining;
            LOGHelper.Log("[VoiceManager]:OnNetJoinRoomResponse _JoinRoom is success.");
        }
        else
        {
            // A failed start leaves the state at Ready, so a later join response can try again.
            m_CurrentState = VoiceState.Ready;
            LOGHelper.LogError("[VoiceManager]:OnNetJoinRoomResponse _JoinRoom is Failed. code=" + ret);
        }
    }
    //当某一个玩家加入了，会收到这个通知
    public void OnNetAddMemberNotify(MOBAProtocol.CSPlayerMemberID member)
    {
    }
    //当某一个玩家退出了，会收到这个通知
    public void OnNetDelMemberNotify(MOBAProtocol.CSTeamInfoNotify  InfoNotify)
    {
        // The notify carries the full surviving team, not only the members who left.
        if (InfoNotify == null)
        {
            LOGHelper.LogError("[VoiceManager]:OnNetDelMemberNotify InfoNotify is null.");
            return;
        }

        LOGHelper.Log("[VoiceManager]:OnNetDelMemberNotify num = " + InfoNotify.bMemberNum);

        // Example: the old list is [1,2,3] and the notify holds 1, 3 and 4. Member 2 is found
        // missing and dropped from both maps, and 4 is added below with talking=false.
        List<uint> DelMemberIDList = new List<uint>();
        bool isCheck = false;
        for (int i = 0; i < m_MemberList.Count; i++)
        {
            LOGHelper.Log("[VoiceManager]:OnNetDelMemberNotify 原来的 memberid=" + m_MemberList[i]);
            isCheck = false;
            // Linear scan over the notify for each old member; the team sizes involved are small.
            for (int j = 0; j < InfoNotify.bMemberNum; j++)
            {
                if (InfoNotify.astMember[j].dwMemberID == m_MemberList[i])
                {
                    isCheck = true;
                }
            }

            if (isCheck == false)
            {
                DelMemberIDList.Add(m_MemberList[i]);
            }
        }

        for (int i = 0; i < DelMemberIDList.Count; i++)
        {
            LOGHelper.Log("[VoiceManager]:OnNetDelMemberNotify 要删除的 memberid=" + DelMemberIDList[i]);
            m_MemberList.Remove(DelMemberIDList[i]);

            if (m_RoleIDPair.ContainsKey(DelMemberIDList[i]))
            {
                m_RoleIDPair.Remove(DelMemberIDList[i]);
            }

            if (m_MemberStateDic.ContainsKey(DelMemberIDList[i]))
            {
                m_MemberStateDic.Remove(DelMemberIDList[i]);
            }
        }

        // The list is rebuilt in notify order, so members that remain keep their talking flags but
        // may change position.
        m_MemberList.Clear();
        for (int i = 0; i < (int)InfoNotify.bMemberNum; i++)
        {
            LOGHelper.Log("[VoiceManager]:OnNetDelMemberNotify 还存在的 ullRoleID=" + InfoNotify.astMember[i].ullRoleID+
                " memberid="+ InfoNotify.astMember[i].dwMemberID);
            // The role ID is always overwritten, so a member ID reused by another role picks up
            // the new mapping.
            m_RoleIDPair[InfoNotify.astMember[i].dwMemberID] = InfoNotify.astMember[i].ullRoleID;

            // A talking flag is only added for new members; existing flags survive until the next
            // FixedUpdate refresh.
            if (!m_MemberStateDic.ContainsKey(InfoNotify.astMember[i].dwMemberID))
            {
                m_MemberStateDic[InfoNotify.astMember[i].dwMemberID] = false;
            }
            m_MemberList.Add(InfoNotify.astMember[i].dwMemberID);
        }

    }

    public void OnRefreshMemberInfo(MOBAProtocol.CSTeamInfoNotify notify)
    {
        if (notify == null)
        {
            LOGHelper.LogError("[VoiceManager]:OnRefreshMemberInfo notify is null.");
            return;
        }

        LOGHelper.Log("[VoiceManager]:OnRefreshMemberInfo count=" + notify.bMemberNum);
        // Copies each entry into a fresh CSPlayerMemberID so the shared rebuild below can take the
        // same list type as battle refreshes.
        List<MOBAProtocol.CSPlayerMemberID> list = new List<MOBAProtocol.CSPlayerMemberID>();
        MOBAProtocol.CSPlayerMemberID member = null;
        for (int i = 0; i < notify.bMemberNum; i++)
        {
            LOGHelper.Log("[VoiceManager]:OnRefreshMemberInfo ullRoleID=" + notify.astMember[i].ullRoleID.ToString() +" memberid="
                + notify.astMember[i].dwMemberID.ToString());
            member = new MOBAProtocol.CSPlayerMemberID();
            member.dwMemberID = notify.astMember[i].dwMemberID;
            member.ullRoleID = notify.astMember[i].ullRoleID;
            list.Add(member);
        }

        OnBattleRefreshMemberInfo(list);
    }

    //刷新用户映射信息
    public void OnBattleRefreshMemberInfo(List<MOBAProtocol.CSPlayerMemberID> memberList)
    {
        LOGHelper.Log("[VoiceManager]:OnBattleRefreshMemberInfo----");
        // A full refresh sets every talking flag back to false; FixedUpdate restores real values
        // within about a second.
        m_MemberStateDic.Clear();
        m_RoleIDPair.Clear();
        m_MemberList.Clear();
        for (int i = 0; i < memberList.Count; i++)
        {
            LOGHelper.Log("[VoiceManager]:OnBattleRefreshMemberInfo ullRoleID=" + memberList[i].ullRoleID.ToString() + " memberid="
                + memberList[i].dwMemberID.ToString());
            // If a member ID repeats, the first role ID wins in the maps, but m_MemberList still
            // gets every copy, so the ID is broadcast twice.
            if (!m_MemberStateDic.ContainsKey(memberList[i].dwMemberID))
                m_MemberStateDic.Add(memberList[i].dwMemberID, false);
            if (!m_RoleIDPair.ContainsKey(memberList[i].dwMemberID))
                m_RoleIDPair.Add(memberList[i].dwMemberID, memberList[i].ullRoleID);
            m_MemberList.Add(memberList[i].dwMemberID);
        }
    }

    //开始语音
    public bool StartVoice()
    {
        LOGHelper.Log("[VoiceManager]:StartVoice.");
        // Talking needs a joined room, the leader flag set and a mic that passes _TestMic, in that
        // order.
        if (m_CurrentState != VoiceState.InRoom)
        {
            LOGHelper.LogError("[VoiceManager]:StartVoice voice state error. current state=" + m_CurrentState);
            return false;
        }

        if (!IsLeader)
        {
            LOGHelper.LogError("[VoiceManager]:StartVoice not is leader voice cancel.");
            return false;
        }

        if (TestMic() != Apollo.ApolloVoiceErr.SUCCESS)
        {
            LOGHelper.Log("[VoiceManager]:StartVoice device is not can recording!");
            return false;
        }
            
        // The player's wish to talk is only remembered when the mic really opened, so a failed
        // start is not replayed after a rejoin.
        m_lastIsCalling = RealStartVoice();
        return m_lastIsCalling;
    }

    private bool RealStartVoice()
    {
        // Opens the mic with no state check; callers must ensure the room was joined, as
        // StartVoice and FixedUpdate do.
        int ret = m_CallApolloVoiceSDK._OpenMic();
        if (ret != 0)
        {
            // Error 200 gets its own prompt box, and every other failure gets a short system tip;
            // both leave m_isCalling unchanged.
            if (ret == 200)
            {
                Moba.UIGlobalMethods.ShowPromptMessageBox(1615);
            }
            else
            {
                string tipsMsg = JALBEREN.CoreEntry.dataMgr.GetString(11561);
                TipsMgr.ShowSysTips(tipsMsg, null, string.Empty, 1.5f);
            }
            LOGHelper.LogError("[VoiceManager]:StartVoice _OpenMic is Failed. code=" + ret);
            return false;
        }

        m_isCalling = true;
        m_callingTime = VOICE_CALLING_TIME;
        // The local flag is only set if this member is already in the map; a team refresh must
        // have listed our own member ID.
        if (m_MemberStateDic.ContainsKey(m_RoomMemberID))
        {
            m_MemberStateDic[m_RoomMemberID] = true;
        }
        //说话是需要立即的刷新的，不然延迟1s显示太长了
        Messenger.Broadcast<uint, bool>("UI_Voice_StateChange", m_RoomMemberID, true);
        return true;
    }
    //结束语音
    public void EndVoice()
    {
        LOGHelper.Log("[VoiceManager]:EndVoice.");
        // Clearing the remembered wish stops FixedUpdate from reopening the mic after a rejoin.
        m_lastIsCalling = false;
        RealEndVoice();
    }
    private void RealEndVoice()
    {
        // _CloseMic is skipped in None, but the local flags and UI broadcast below still run, so
        // the UI always ends up showing "not talking".
        if (m_CurrentState >= VoiceState.Ready)
        {
            int ret = m_CallApolloVoiceSDK._CloseMic();
            if (ret != 0)
            {
                LOGHelper.LogError("[VoiceManager]:EndVoice _CloseMic is Failed. code=" + ret);
            }
        }
        
        m_isCalling = false;
        m_callingTime = VOICE_CALLING_TIME;
        if (m_MemberStateDic.ContainsKey(m_RoomMemberID))
        {
            m_MemberStateDic[m_RoomMemberID] = false;
        }
        // Sent even if _CloseMic failed, so the UI follows local state rather than the SDK result.
        Messenger.Broadcast<uint, bool>("UI_Voice_StateChange", m_RoomMemberID, false);
    }

    //开启喇叭
    public bool OpenSpeaker()
    {
        LOGHelper.Log("[VoiceManager]:OpenSpeaker.");
        // Stored before the SDK call, so even when the state is None or the call fails the speaker
        // is opened once a later join succeeds.
        m_lastIsOpenSpeaker = true;
        return RealOpenSpeaker();
    }

    private bool RealOpenSpeaker()
    {
        LOGHelper.Log("[VoiceManager]:OpenSpeaker.");
        // In None the call only records the wish and reports success without touching the SDK.
        if (m_CurrentState != VoiceState.None)
        {
            int ret = m_CallApolloVoiceSDK._OpenSpeaker();
            // The flag and UI event change even when the SDK call fails, so IsOpenSpeaker reflects
            // the request, not the SDK result.
            m_isOpenSpeaker = true;
            Messenger.Broadcast("UI_Voice_SpakerChange");
            if (ret != 0)
            {
                LOGHelper.LogError("[VoiceManager]:OpenSpaker _OpenSpeaker is failed. core=" + ret);
                return false;
            }

            // Report only sends when InRoom; the FixedUpdate path sets InRoom before calling this,
            // so the join-time open is reported.
            Report(true);
        }
        return true;
    }
    //关闭喇叭
    public bool CloseSpeaker()
    {
        LOGHelper.Log("[VoiceManager]:CloseSpeaker.");
        // The m_last* choices are only changed by the public calls. RealCloseSpeaker from
        // ClearVoice keeps the player's choice for the next room; closing the speaker here also ends the talk.
        m_lastIsOpenSpeaker = false;
        m_lastIsCalling = false;
        return RealCloseSpeaker();
    }

    private bool RealCloseSpeaker()
    {
        LOGHelper.Log("[VoiceManager]:RealCloseSpeaker.");
        //先关闭麦克风 
        if (m_isCalling)
        {
            // The mic must close before the speaker, so a player can never be talking with the
            // speaker off.
            RealEndVoice();
        }

        // Same pattern as opening: the flag and UI event change regardless of the SDK result, and
        // only success is reported.
        if (m_CurrentState != VoiceState.None)
        {
            int ret = m_CallApolloVoiceSDK._CloseSpeaker();
            m_isOpenSpeaker = false;
            Messenger.Broadcast("UI_Voice_SpakerChange");
            if (ret != 0)
            {
                LOGHelper.LogError("[VoiceManager]:CloseSpaker _CloseSpeaker is failed. core=" + ret);
                return false;
            }

            Report(false);
        }
        return true;
    }
    //关闭语音
    public void ClearVoice()
    {
        // Nothing to quit; the error is logged only when voice is enabled, since with the switch
        // off None is expected.
        if (m_CurrentState == VoiceState.None)
        {
            if(VOICE_MODE_SWITCH)
                LOGHelper.LogError("[VoiceManager]:ClearVoice voice state error. current state=" + m_CurrentState);
            return;
        }

        LOGHelper.Log("[VoiceManager]:ClearVoice apollo call.");
        // This goes through the private close, so the remembered m_last* choices carry over to the
        // next room.
        RealCloseSpeaker();

        // The quit result is only logged; local room state is reset whether or not it succeeds.
        int ret = m_CallApolloVoiceSDK._QuitRoom((long)m_VoiceRoomID, (short)m_RoomMemberID, string.Empty);
        if (ret != 0)
        {
            LOGHelper.Log("[VoiceManager]:ClearVoice _QuitRoom is Failed. code=" + ret);
        }
        else
        {
            LOGHelper.Log("[VoiceManager]:OnNetQuitRoomResponse _QuitRoom is success.");
        }

        // Zeroed IDs make the next OnNetJoinRoomResponse see a different room, and an immediate
        // rejoin needs no extra check.
        m_VoiceRoomID = 0;
        m_VoiceKey = 0;
        m_RoomMemberID = 0;

        m_MemberStateDic.Clear();
        m_RoleIDPair.Clear();
        m_MemberList.Clear();

        // Drops to Ready rather than None, so the engine is kept and a new join response can be
        // handled at once.
        m_CurrentState = VoiceState.Ready;

        m_isCalling = false;
        m_callingTime = VOICE_CALLING_TIME;
        m_isLeader = false;
        m_lastGetStateTime = 0;
        // Uses the property setter, so any side effects added there also run on clear.
        ShowDebugInfo = false;
    }

    public bool GetMemberState(uint voiceID)
    {
        // Unknown member IDs read as not talking.
        return m_MemberStateDic.ContainsKey(voiceID) && m_MemberStateDic[voiceID];
    }

    public bool GetMemberStateByRoleId(ulong roleID)
    {
        // Returns the talking flag of the first member mapped to this role, or false when no
        // member has it.
        foreach (var item in m_RoleIDPair)
        {
            if(item.Value == roleID)
            {
                return GetMemberState(item.Key);
            }
        }

        return false;
    }

    public bool IsInVoiceRoom
    {
        get { return m_CurrentState == VoiceState.InRoom; }
    }
    public bool IsLeader
    {
        get { return m_isLeader; }
    }
    public bool IsOpenSpeaker
    {
        get { return m_isOpenSpeaker; }
    }

    public bool IsCanMicRecord
    {
        get {
            // A null SDK counts as unable to record rather than throwing.
            if (m_CallApolloVoiceSDK == null)
                return false;
            return m_CallApolloVoiceSDK._TestMic() == (int)ApolloVoiceErr.SUCCESS;
        }
    }

    public ApolloVoiceErr TestMic()
    {
        // Without an SDK object the mic test fails with UNKNOWN, so StartVoice refuses to talk.
        if (m_CallApolloVoiceSDK == null)
            return ApolloVoiceErr.APOLLO_VOICE_UNKNOWN;
        return (ApolloVoiceErr)m_CallApolloVoiceSDK._TestMic();
    }

    public ulong GetRoleIDByMemberID(uint member)
    {
        if (m_RoleIDPair.ContainsKey(member))
        {
            return m_RoleIDPair[member];
        }
        // 0 doubles as "no such member"; callers cannot tell it apart from a real role ID of 0.
        return 0;
    }

    public bool IsCalling
    {
        get { return m_isCalling; }
    }

    public float CallingTime
    {
        get { return m_callingTime; }
    }
    public int GetMicLevel()
    {
        if (m_CallApolloVoiceSDK != null)
        {
            return m_CallApolloVoiceSDK._GetMicLevel();
        }
        return 0;
    }

    void Awake()
    {
        //检查是否有开关
        m_ModeSwitch = true;
        // Voice is on by default; only an existing, readable config with VoiceSwitch/Open set to 0
        // turns it off.
        string filePath = Application.persistentDataPath + "/Config.ini";
        IniFile ini = new IniFile();
        if (System.IO.File.Exists(filePath) && ini.Open(filePath))
        {
            int item = ini.GetValueInt("VoiceSwitch", "Open", 1);
            m_ModeSwitch = item != 0 ? true : false;
        }

        // With the switch off no SDK object is made, so every SDK-guarded path stays idle for the
        // app's lifetime.
        if (!VOICE_MODE_SWITCH)
        {
            m_CurrentState = VoiceState.None;
            return;
        }

        m_CallApolloVoiceSDK = new ApolloVoice_lib();
        if (m_CallApolloVoiceSDK == null)
        {
            LOGHelper.Log("apollo voice sdk init error!");
            return;
        }

        m_CallApolloVoiceSDK._SetRegion(ApolloVoiceRegion.REGION_TAIWAN);

        LOGHelper.Log("apollo voice sdk init!");
        m_CallApolloVoiceSDK.Init();
        

        // Init alone does not create an engine; the state stays None until CreateVoice succeeds.
        m_CurrentState = VoiceState.None;

        // May still be empty this early; OnNetJoinRoomResponse reads it again before joining.
        m_openID = JALBEREN.CoreEntry.gameContext.roleInfo.PlayerOpenID;
    }
    // Use this for initialization
    void Start()
    {
        // Repeats Awake's guard so the state is None here even if something changed it in between.
        if (!VOICE_MODE_SWITCH)
        {
            m_CurrentState = VoiceState.None;
            return;
        }
    }

    void FixedUpdate()
    {
        // Polled every fixed step while joining; any result other than success or timeout leaves
        // the state at Joining for the next step.
        if (m_CurrentState == VoiceState.Joining)
        {
            ApolloVoiceErr ret = (ApolloVoiceErr)m_CallApolloVoiceSDK._GetJoinRoomResult();
            if (ret == ApolloVoiceErr.APOLLO_VOICE_JOIN_SUCC)
            {
                m_CallApolloVoiceSDK._SetSpeakerVolume(m_speakerVolume);
                m_CallApolloVoiceSDK._SetMemberCount(2);
                // InRoom is set before replaying the player's choices, because ReportSend only
                // sends in InRoom.
                m_CurrentState = VoiceState.InRoom;
                LOGHelper.Log("[VoiceManager]:FixedUpdate _GetJoinRoomResult is success.");
                Messenger.Broadcast("UI_Voice_JoinRoomFinish");
                //如果成功了之后，需要根据玩家最后的操作，去对应的打开
                if (m_lastIsOpenSpeaker)        //玩家最后是打开的
                {
                    LOGHelper.Log("加入语音房间成功，玩家最后一次是打开语音的，开启喇叭");
                    // The mic is only reopened when the speaker was also wanted, since closing the
                    // speaker also ends talking.
                    RealOpenSpeaker();
                    
                    if (m_lastIsCalling)        //玩家最后是开始说话的
                    {
                        LOGHelper.Log("加入语音房间成功，玩家最后一次是打麦克风的，开启麦克风");
                        RealStartVoice();
                    }
                }
                else                        //玩家最后是关闭
                {
                    LOGHelper.Log("加入语音房间成功，玩家最后一次是没有语音的，关闭喇叭");
                    // Also applies the default on a first join, because m_lastIsOpenSpeaker starts
                    // false.
                    RealCloseSpeaker();
                }
            }
            else if (ret == ApolloVoiceErr.APOLLO_VOICE_JOIN_TIMEOUT)
            {
                // Back to Ready, so a new join response can retry; the UI gets the same finish
                // event as on success.
                m_CurrentState = VoiceState.Ready;
                LOGHelper.LogError("[VoiceManager]:FixedUpdate _GetJoinRoomResult is timeout. ret=" + ret);
                Messenger.Broadcast("UI_Voice_JoinRoomFinish");
            }
            LOGHelper.Log(StringMaker.StrCat("[VoiceManager]:FixedUpdate _GetJoinRoomResult ret=", ret.ToString()));
        }

        // After a successful join this branch runs in the same step, and m_lastGetStateTime is 0
        // after ClearVoice, so the first refresh is immediate.
        if (IsInVoiceRoom)
        {
            // Limits member polling to once per second of game time.
            if (Time.time - m_lastGetStateTime < 1.0f)
            {
                return;
            }

            m_lastGetStateTime = Time.time;
            try
            {
                // Flags reset first so members missing from the SDK report read as not talking.
                for (int i = 0; i < m_MemberList.Count; i++)
                {
                    if (m_MemberStateDic.ContainsKey(m_MemberList[i]))
                    {
                        m_MemberStateDic[m_MemberList[i]] = false;
                    }
                }

                // Example: size 3 reads pairs at indices 0-1, 2-3 and 4-5, and a pair like (7, 1)
                // marks member 7 as talking if it is in the map.
                int size = m_CallApolloVoiceSDK._GetMemberState(_memberStateParam);
                // Also capped at 10 pairs, so a larger size from the SDK cannot index past the
                // buffer.
                for (int i = 0; i < size && i < _memberStateParam.Length / 2; i++)
                {
                    int memberid = _memberStateParam[i * 2];
                    bool isCalling = _memberStateParam[i * 2 + 1] > 0 ? true : false;

                    // Negative IDs would turn into huge uint keys, so they are skipped.
                    if (memberid < 0)
                    {
                        continue;
                    }

                    if (m_MemberStateDic.ContainsKey((uint)memberid))
                    {
                        m_MemberStateDic[(uint)memberid] = isCalling;
                    }
                }

                // Every known member is broadcast each second, including the local player whose
                // flag RealStartVoice set.
                for (int i = 0; i < m_MemberList.Count; i++)
                {
                    if (m_MemberStateDic.ContainsKey(m_MemberList[i]))
                    {
                        Messenger.Broadcast<uint, bool>("UI_Voice_StateChange", m_MemberList[i], m_MemberStateDic[m_MemberList[i]]);
                    }
                }

            }
            catch (System.Exception ex)
            {
                LOGHelper.LogError(ex.Message);
            }
        }
    }

    private void OnDestroy()
    {
        // ClearVoice must run first, while the state is still not None, so the room is quit before
        // DestoryVoice sets None and the SDK is dropped.
        ClearVoice();
        DestoryVoice();
        m_CallApolloVoiceSDK = null;
    }

    void OnApplicationPause(bool IsPause)
    {
        LOGHelper.Log("[VoiceManager:OnApplicationPause] IsPause = ", IsPause);
        // With voice switched off there is no SDK object, so pause events are ignored.
        if (m_CallApolloVoiceSDK == null)
            return;

        LOGHelper.Log("[VoiceManager:OnApplicationPause] 2----IsPause = ", IsPause);

        // Unity calls this with true when the app goes to the background and false when it
        // returns; the SDK is paused or resumed to match.
        if (IsPause)
        {
            LOGHelper.Log("[VoiceManager:OnApplicationPause] ----isCalling = ", m_isCalling);
            int errorCode = m_CallApolloVoiceSDK._Pause();
            LOGHelper.Log("[VoiceManager:OnApplicationPause] _Pause----errorCode = ", errorCode);
        }
        else
        {
            int errorCode = m_CallApolloVoiceSDK._Resume();
            LOGHelper.Log("[VoiceManager:OnApplicationPause] _Resume----errorCode = ", errorCode);
        }
    }

    //创建
    bool m_isCreateVoice =false;
    public void CreateVoice()
    {
        LOGHelper.Log("[VoiceManager]:CreateVoice CreateApolloVoiceEngine.");
        // Guards against a second engine creation, even after a failed first attempt.
        if(m_isCreateVoice)
        {
            LOGHelper.Log("[VoiceManager]:CreateVoice already.");
            return;
        }

        if (m_CallApolloVoiceSDK != null)
        {
            // Set before the engine call, so a failed creation is not retried;
            // m_isCreateVoiceEngineFailed records that failure for the join log.
            m_isCreateVoice = true;

            ApolloVoiceErr core = (ApolloVoiceErr)m_CallApolloVoiceSDK._CreateApolloVoiceEngine("YOUR_VOICE_APP_ID", JALBEREN.CoreEntry.memoryServerMgr.OpenId);
            if (core != ApolloVoiceErr.SUCCESS)
            {
                m_isCreateVoiceEngineFailed = true;
                LOGHelper.LogError("[VoiceManager]:CreateVoice CreateApolloVoiceEngine is failed. core=" + core);
                return;
            }
            
            // Recreating while in a room first quits that room, so its IDs and member maps are
            // cleared.
            if (m_CurrentState == VoiceState.InRoom)
            {
                ClearVoice();
            }
            // Moving to Ready enables the SDK paths guarded by "state != None", including the
            // volume setter.
            m_CurrentState = VoiceState.Ready;
        }
        else
        {
            LOGHelper.LogError("[VoiceManager]:CreateVoice CreateApolloVoiceEngine is failed. SDK is null.");
        }
    }
    //销毁
    private void DestoryVoice()
    {
        // Only the state is reset; the SDK object is nulled separately by OnDestroy.
        m_CurrentState = VoiceState.None;
    }

    private bool m_isCreateVoiceEngineFailed;
    private bool m_applicationPauseLastCalling;

    private void Report(bool isOpenSpeaker)
    {
        // Speaker status is sent alone, with the mic status left at the default unknown value.
        byte isOpenSpeaker2 = (isOpenSpeaker ? (byte)1 : (byte)0);
        ReportSend(isOpenSpeaker2);
    }

    private void ReportVoice(bool isOpenMic)
    {
        byte isOpenMic2 = (isOpenMic ? (byte)1 : (byte)0);
        ReportSend(2, isOpenMic2);
    }
    /// <summary>
    /// Both statuses default to 2, so a caller can report only one of them.
    /// </summary>
    private void ReportSend(byte isOpenSpeaker = 2, byte isOpenMic = 2)
    {
        //状态为2表示未知
        if (m_CurrentState != VoiceState.InRoom)
            return;

        {
            MOBAProtocol.CSMsgReqBodyUnion req = new MOBAProtocol.CSMsgReqBodyUnion();
            req.construct(234);
            // The report is tagged with the player's role and the current room ID, which
            // ClearVoice resets to 0.
            req.stReportVoipInfoReq.ullRoleID = JALBEREN.CoreEntry.gameContext.playerRoleId;
            req.stReportVoipInfoReq.ullRoomID = m_VoiceRoomID;
            req.stReportVoipInfoReq.bStatus = isOpenSpeaker;
            req.stReportVoipInfoReq.bStatus2 = isOpenMic;
            JALBEREN.CoreEntry.NetConnect.SendMsg(MOBAProtocol.CSMsgID.CS_MSG_ReportVoipInfoReq, 0, req);
        }
    }
}
