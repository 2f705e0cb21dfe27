/*
 * Holds the client-side league chat state: chat records per channel, red-packet and room states,
 * the current input text and a cooldown for dirty-word warnings. Init registers network and UI
 * listeners once. Chat notifies from the server go through notifyChat, which turns each message
 * into an FChatInfo, files it by type through addChatInfo, and collects unknown sender ids for one
 * player lookup. SetLeagueChatRecord merges a history reply, sorts it by sequence id and sends it
 * down the same path, then queries red-packet and room states. SendChatReq sends a request and
 * saves the text so isError can put it back into the input box.
 */
using System;
using System.Collections.Generic;
using JALBEREN;
using Moba;
using MOBAProtocol;

/// 随着游戏进入结束 chatmgr类需要在登出中清空
public class LeagueChatMgr
{
    //喇叭
    public const int HORN_ID = 511;
    /// <summary>
    /// Sender id for the entries that addSystemChatInfo builds.
    /// </summary>
    public const ulong SYSTEM_ID = ulong.MaxValue;
    /// <summary>
    /// In the shown code this only throttles the dirty-word warning: checkDirtyWord sets CD_END to
    /// the current server time plus this many seconds.
    /// </summary>
    const int SEND_CD = 60;//发送聊天相关协议CD时间（秒）
    public int COOL_DOWN_END_TIME;

    //聊天面板开启
    public bool isOpenChatPanel = false;

    public Dictionary<string, bool> dicSymbols = new Dictionary<string, bool>();

    //上一条发送的聊天内容
    public string LAST_CHAT_CONTENT = string.Empty;

    //当前输入框的内容
    public string CUR_INPUT_CONTENT = string.Empty;  

    //当前显示的聊天频道
    public EChatChn curShowChn;
    //首次拉取聊天记录
    public bool isLoginGetRecord = true;

    //聊天的原版数据
    public Dictionary<EChatChn, FChatRecord> dicChatRecord = new Dictionary<EChatChn, FChatRecord>();

    //红包最近获取时间
    public uint redPacketTime;

    //房间内红包状态
    public Dictionary<ulong, LeagueRedPacketSimInfoOne> dicRedPacketState = new Dictionary<ulong, LeagueRedPacketSimInfoOne>();

    //房间状态
    private Dictionary<ulong, byte> dicRoomStatus = new Dictionary<ulong, byte>();

    /// <summary>
    /// Set by Init and not cleared by Uninit, so listeners are registered at most once per
    /// instance.
    /// </summary>
    private bool inited;
    public int WorldUnreadNum { get { return _worldUnreadNum; } }
    /// <summary>
    /// Reset to 0 by Init; addSystemChatInfo raises it only when it is already above zero, so a
    /// system message never starts the count from 0.
    /// </summary>
    int _worldUnreadNum; //世界频道历史未读数量。

    Dictionary<ulong, PrivateMsgTrack> _friendMsgNum;

    /// <summary>
    /// Server time in seconds before which further dirty-word warnings are suppressed; it starts at
    /// 0, so the first match always warns.
    /// </summary>
    private uint CD_END;
    /// <summary>
    /// Read only through privateReceiverId, which yields 0 while this is null.
    /// </summary>
    private FChatPlayer _privateReciver;

    /// <summary>
    /// Value type of _friendMsgNum, keyed by role id.
    /// </summary>
    private class PrivateMsgTrack
    {
        public ulong roleId;
        public int unreadNum;
        public uint rencentTime;
    }

    #region init

    /// <summary>
    /// The inited guard keeps repeated calls from registering NetEventResponse and OnTypewriting
    /// twice; the counters and the private-message map are reset only on that first call.
    /// </summary>
    public void Init()
    {
        if (inited)
            return;

        RegisterEvents();
        inited = true;

        _worldUnreadNum = 0;
        _friendMsgNum = new Dictionary<ulong, PrivateMsgTrack>();
    }

    /// <summary>
    /// Clears records, red-packet and room states and redPacketTime. Listeners stay registered and
    /// inited stays true, so they keep firing until UnRegisterEvents is called.
    /// </summary>
    public void Uninit()
    {
        dicChatRecord.Clear();
        dicRedPacketState.Clear();
        dicRoomStatus.Clear();
        redPacketTime = 0;
    }

    /// <summary>
    /// Both chat message ids are routed to the same handler, which switches on msgId.
    /// </summary>
    public void RegisterEvents()
    {
        NetMsgReponse.Listener(CSMsgID.CS_MSG_CHAT_RES, NetEventResponse);  //发送聊天请求回包
        NetMsgReponse.Listener(CSMsgID.CS_MSG_CHAT_NOTIFY, NetEventResponse);//收到系统聊天等信息

        Messenger.AddListener<string>("UI_CHAT_TYPEWRITING", OnTypewriting); //同步聊天输入框的内容
    }

    /// <summary>
    /// Passes the same delegates as RegisterEvents, so the same handlers are removed.
    /// </summary>
    public void UnRegisterEvents()
    {
        NetMsgReponse.RemoveListener(CSMsgID.CS_MSG_CHAT_RES, NetEventResponse);
        NetMsgReponse.RemoveListener(CSMsgID.CS_MSG_CHAT_NOTIFY, NetEventResponse);

        Messenger.RemoveListener<string>("UI_CHAT_TYPEWRITING", OnTypewriting);
    }

    /// <summary>
    /// Keeps CUR_INPUT_CONTENT in step with the input box; SendChatReq empties it after each send.
    /// </summary>
    void OnTypewriting(string content)
    {
        CUR_INPUT_CONTENT = content;
    }

    #endregion

    #region networking
    /// <summary>
    /// Handles the reply to this client's own send (CHAT_RES) and chat pushed by the server
    /// (CHAT_NOTIFY); any other id does nothing.
    /// </summary>
    void NetEventResponse(CSMsgID msgId, ErrCodeDefine retCode, CSMsgResUnion msgUnion)
    {
        switch (msgId)
        {
            //CS_MSG_CHAT_RES = 214
            case CSMsgID.CS_MSG_CHAT_RES:
                // A reply whose head carries the red-packet sub id answers a red-packet send. A
                // nonzero iRetCode shows its error tip. Zero refreshes the league details when the
                // player is in a league, with LeagueID 0 meaning none.
                if (msgUnion.stResOK != null && msgUnion.stResOK.stHead.iSubMsgID == (int)CS_SUB_MSGID_CHAT.CS_SUB_MSGID_CHAT_RED_PACKET_REQ)
                {
                    //收到了红包请求的返回
                    if (msgUnion.stResOK.stBody.stChatRes.stResBody.stChatRedPacketRes != null)
                    {
                        if (msgUnion.stResOK.stBody.stChatRes.stResBody.stChatRedPacketRes.iRetCode != 0)
                        {
                            TipsMgr.ShowSysTips(UIGlobalMethods.GetTipsErrString(msgUnion.stResOK.stBody.stChatRes.stResBody.stChatRedPacketRes.iRetCode));
                        }
                        else
                        {
                            if (RoleInfoCache.LeagueID != 0)
                            {
                                //发送红包成功了，刷新本地数据
                                CoreEntry.gameContext.LeagueDataCache.SendLeagueGetDetailReq(RoleInfoCache.LeagueID);
                            }
                        }
                    }
                }


                // Runs for every chat reply, not only red-packet ones; isError shows a tip for any
                // non-success code. The return and the break both end the handler here.
                if (isError(retCode))
                {
                    return;
                }
                break;
            //CS_MSG_CHAT_NOTIFY = 215
            case CSMsgID.CS_MSG_CHAT_NOTIFY:
                // Only a successful notify with a full body is read, and only the
                // SIM_NOTIFY_CLIENT sub id is handled; other sub ids are dropped silently.
                if (retCode == 0 && msgUnion.stResOK != null && msgUnion.stResOK.stBody != null && msgUnion.stResOK.stBody.stChatNotify != null)
                {
                    //收到聊天的消息
                    if (msgUnion.stResOK.stBody.stChatNotify != null)
                    {
                        CSChatNotify notify = msgUnion.stResOK.stBody.stChatNotify;
                        switch ((CS_SUB_MSGID_CHAT)notify.stCookie.iSubMsgID)
                        {
                            case CS_SUB_MSGID_CHAT.CS_SUB_MSGID_CHAT_SIM_NOTIFY_CLIENT:
                                CSChatMsgNotify chatMsgNotify = notify.stNotifyBody.stChatMsgNotify;
                                notifyChat(chatMsgNotify);
                                break;
                        }
                    }
                }
                break;

        }
    }

    /// <summary>
    /// Maps a reply code to a tip and returns true for any code other than SUCC. Every failure
    /// except a chat ban also broadcasts UI_CHAT_SET_CONTENT with LAST_CHAT_CONTENT, so the
    /// rejected text goes back into the input box.
    /// </summary>
    bool isError(ErrCodeDefine retCode)
    {
        switch (retCode)
        {
            case ErrCodeDefine.ERR_CHAT_BAN_CANNT_CHAT://你已被禁言
                TipsMgr.ShowSysTips(UIGlobalMethods.GetTipsPromptBoxString(1510));
                return true;
            case ErrCodeDefine.ERR_CHAT_INVALID_CHN: //发送聊天协议没有填聊天频道
                Messenger.Broadcast<string>("UI_CHAT_SET_CONTENT", LAST_CHAT_CONTENT);
                TipsMgr.ShowSysTips(UIGlobalMethods.GetTipsPromptBoxString(1509));
                return true;
            case ErrCodeDefine.ERR_CHAT_SELF_NOT_IN_TEAM: //自己不再队伍中。
                Messenger.Broadcast<string>("UI_CHAT_SET_CONTENT", LAST_CHAT_CONTENT);
                TipsMgr.ShowSysTips(UIGlobalMethods.GetTipsPromptBoxString(1508));
                return true;
            case ErrCodeDefine.ERR_CHAT_GROUP_DISMISS:
                Messenger.Broadcast<string>("UI_CHAT_SET_CONTENT", LAST_CHAT_CONTENT);
                TipsMgr.ShowSysTips(UIGlobalMethods.GetTipsPromptBoxString(1507));
                return true;
            case ErrCodeDefine.ERR_CHAT_PLAT_BLOCKED://服务器原因导致发送失败
            case ErrCodeDefine.ERR_CHAT_INVALID_CONTENT:
            case ErrCodeDefine.ERR_CHAT_INVALID_PARM://请求内容不正确
                Messenger.Broadcast<string>("UI_CHAT_SET_CONTENT", LAST_CHAT_CONTENT);
                TipsMgr.ShowSysTips(UIGlobalMethods.GetTipsPromptBoxString(1506));
                return true;
            default:
                // Codes without their own case show the generic error string for the numeric code.
                if (retCode != ErrCodeDefine.SUCC)//非成功，打印错误码
                {
                    Messenger.Broadcast<string>("UI_CHAT_SET_CONTENT", LAST_CHAT_CONTENT);
                    TipsMgr.ShowSysTips(UIGlobalMethods.GetTipsErrString((int)retCode));
                    return true;
                }
                break;
        }
        return false;
    }


    /// <summary>
    /// Handles pushed messages. The whole batch is dropped unless its chat type is League. Messages
    /// from banned senders are skipped, and the rest are stored, checked for dirty words and queued
    /// for a sender lookup.
    /// </summary>
    void notifyChat(CSChatMsgNotify notify)
    {
        //非联盟的都丢弃
        if (notify.bChatType != (byte)FChatMgr.ChatType.League)
        {
            return;
        }
        // Any sender id found as a key in this map has its message skipped.
        Dictionary<ulong, FChatPlayer> banList = CoreEntry.memoryServerMgr.ChatBannedList;
        List<ulong> unKnowIDList = new List<ulong>();
        List<ulong> redPacketList = new List<ulong>();
        // bMsgNum gives how many entries of astChatMsg are valid, so the array is not walked by
        // its own length.
        for (int i = 0; i < notify.bMsgNum; i++)
        {
            ChatMsg chatMsg = notify.astChatMsg[i];
            //如果是黑名单里的，将消息丢弃
            if (banList.ContainsKey(chatMsg.ullSenderId))
            {
                continue;
            }

            FChatInfo chatInfo = new FChatInfo();
            // bType selects the channel: 2 is a team or room card (LeagueTeam), 1 a red packet
            // (LeagueRedPacket), 0 plain text (League). Types 1 and 2 keep the extra info and
            // light the league red dots.
            if (chatMsg.stChatBody.stExInfo.bType == 2)
            {
                chatInfo.chn = EChatChn.LeagueTeam;
                chatInfo.chatExInfo = chatMsg.stChatBody.stExInfo;
                chatInfo.sequeID = chatMsg.stChatBody.stExInfo.ullSequenceID;
                RedDotCustomDataCache.SetRedDotData(RedDotCustomType.eRedDotCustomType_LeagueChat,true);
                RedDotCustomDataCache.SetRedDotData(RedDotCustomType.eRedDotCustomType_LeagueChatTeam, true);
            }
            else if (chatMsg.stChatBody.stExInfo.bType == 1)
            {//红包
                chatInfo.chn = EChatChn.LeagueRedPacket;
                chatInfo.chatExInfo = chatMsg.stChatBody.stExInfo;
                chatInfo.sequeID = chatMsg.stChatBody.stExInfo.ullSequenceID;
                RedDotCustomDataCache.SetRedDotData(RedDotCustomType.eRedDotCustomType_LeagueChat, true);
                RedDotCustomDataCache.SetRedDotData(RedDotCustomType.eRedDotCustomType_LeagueChatRed, true);
            }
            else if (chatMsg.stChatBody.stExInfo.bType == 0)
            {//普通聊天
                chatInfo.chn = EChatChn.League;
                chatInfo.chatExInfo = null;
                chatInfo.sequeID = chatMsg.stChatBody.stExInfo.ullSequenceID;
            }
            // The send time sits above the low 16 bits of the sequence id; for example, id
            // 65536*1000+7 gives time 1000.
            chatInfo.time = (uint)(chatMsg.stChatBody.stExInfo.ullSequenceID >> 16);
            chatInfo.sender.id = chatMsg.ullSenderId;
            chatInfo.sender.name = TDRTools.byteToStr(chatMsg.szSenderName);
            chatInfo.text = TDRTools.byteToStr(chatMsg.stChatBody.szContent);

            // IsUnreadCountAdded returns true for every channel at present, so every entry is
            // added with an unread count.
            bool addUnreadCnt = IsUnreadCountAdded(chatInfo.chn);
            addChatInfo(chatInfo, addUnreadCnt);
            checkDirtyWord(chatInfo.text);
            // The message sound plays only for red packets and only while the main menu scene is
            // active.
            if (chatInfo.chn == EChatChn.LeagueRedPacket && CoreEntry.transActionMgr.currentSceneType == SceneType.Mainmenu)
            {
                FmodMgr.Instance.PlayOneShot("AudioEvent/General/Message");
            }
            //普通信息需要加到聊天历史中
            if (chatMsg.stChatBody.stExInfo.bType == 2)
            {
                FChatInfo normalChatInfo = new FChatInfo();
                normalChatInfo.text = TDRTools.byteToStr(chatMsg.stChatBody.szContent);
                if (normalChatInfo.text.Trim() != string.Empty)
                {
                    normalChatInfo.chn = EChatChn.League;
                    normalChatInfo.chatExInfo = null;
                    normalChatInfo.time = (uint)(chatMsg.stChatBody.stExInfo.ullSequenceID >> 16);
                    normalChatInfo.sender.id = chatMsg.ullSenderId;
                    normalChatInfo.sender.name = TDRTools.byteToStr(chatMsg.szSenderName);
                    bool addUnreadCnt2 = IsUnreadCountAdded(normalChatInfo.chn);
                    addChatInfo(normalChatInfo, addUnreadCnt2);
                    checkDirtyWord(normalChatInfo.text);
                }
            }
            // Senders without cached role info are queued; the list is not de-duplicated, so one
            // sender with several messages appears several times.
            CSSimRole target = OtherPlayersInfoMgr.GetPlayerRoleInfoByRoleID(chatInfo.sender.id);
            if (target == null)
            {
                unKnowIDList.Add(chatInfo.sender.id);
            }
        }
        // All unknown senders are sent in one query after the loop rather than once per message.
        if(unKnowIDList.Count > 0)
        {
            CoreEntry.gameContext.OtherPlayersInfoMgr.SendQueryPlayerSimrole(unKnowIDList);
        }
    }

    /// <summary>
    /// Constant true for every channel; the channel argument is not read.
    /// </summary>
    bool IsUnreadCountAdded(EChatChn chn)
    {
        return true;
    }

    /// <summary>
    /// Does a substring search with string.IndexOf against each configured dirty word and stops at
    /// the first match. Inside the cooldown a match is ignored. For example, a match at time 1000
    /// warns and sets CD_END to 1060, a match at 1030 is ignored, and one at 1060 warns again.
    /// </summary>
    void checkDirtyWord(string content)
    {
        if (string.IsNullOrEmpty(content))
            return;

        var dirtyWords = CoreEntry.memoryServerMgr.DirtyWords;
        foreach (var word in dirtyWords)
        {
            if (content.IndexOf(word) > -1)
            {
                if (ServerTime.CurrentTime < CD_END)
                    return;

                CD_END = ServerTime.CurrentTime + SEND_CD;
                addSystemChatInfo(UIGlobalMethods.GetTipsPromptBoxString(1501));
                return;
            }
        }
    }

    #endregion

    //消息加入数据缓存
    void addChatInfo(FChatInfo chatInfo, bool addUnreadCnt = false)
    {
        // Stores the entry in its channel record. Team and red-packet entries are also mirrored
        // into the League record, which is why GetRedPackets, GetRoomIDList and
        // CheckActiveRoomState read League only.
        FChatRecord record = getOrCreateChatRecord(chatInfo.chn);
        // When addChat returns a nonzero id, the same id is removed from the League record before
        // the new mirror copy goes in, so both records drop that entry together.
        ulong removeID = record.addChat(chatInfo, addUnreadCnt);
        if (chatInfo.chn == EChatChn.LeagueTeam || chatInfo.chn == EChatChn.LeagueRedPacket)
        {
            FChatRecord normalRecord = getOrCreateChatRecord(EChatChn.League);
            if (removeID != 0)
            {
                normalRecord.RmoveOnChatByID(removeID);
            }
            normalRecord.addChat(chatInfo, addUnreadCnt);
        }

        //派发本聊天频道收到新聊天
        Messenger.Broadcast<EChatChn>("UI_CHAT_RECEIV_LEAGUE_CHAT", chatInfo.chn);
        // Two broadcasts go out per entry; the second also carries the sequence id so a listener
        // can find that exact entry.
        Messenger.Broadcast<EChatChn, ulong>("UI_CHAT_RECEIV_CLAN_NEW_CHAT", chatInfo.chn, chatInfo.sequeID);
    }

    /// <summary>
    /// Empty text is refused with a tip on every channel except LeagueTeam, where a card may carry
    /// no text. Red packets use the red-packet sub id and body, and every other channel uses the
    /// normal body; both are filled the same way.
    /// </summary>
    public void SendChatReq(EChatChn chn, string content, ChatExInfo chatExInfo = null)
    {
        if (chn != EChatChn.LeagueTeam)
        {
            if (string.IsNullOrEmpty(content))
            {
                TipsMgr.ShowSysTips(UIGlobalMethods.GetTipsPromptBoxString(1502));
                return;
            }
        }

        CSMsgReqBodyUnion reqUnion = new CSMsgReqBodyUnion();
        reqUnion.construct((uint)CSMsgID.CS_MSG_CHAT_REQ);
        reqUnion.stChatReq.stCookie = new CSCookie();
        // NetEventResponse looks for this same red-packet sub id in the reply to tell red-packet
        // results apart.
        reqUnion.stChatReq.stCookie.iSubMsgID = chn == EChatChn.LeagueRedPacket ? (int)CS_SUB_MSGID_CHAT.CS_SUB_MSGID_CHAT_RED_PACKET_REQ : (int)CS_SUB_MSGID_CHAT.CS_SUB_MSGID_CHAT_NORMAL_REQ;
        reqUnion.stChatReq.stReqBody = new CSChatReqBody();
        if (chn == EChatChn.LeagueRedPacket)
        {
            reqUnion.stChatReq.stReqBody.stChatRedPacketReq = new ChatNormalReq();
            reqUnion.stChatReq.stReqBody.stChatRedPacketReq.ullReceiverId = 0;        //这个不需要
            reqUnion.stChatReq.stReqBody.stChatRedPacketReq.bNeedName = Convert.ToByte(true);
            reqUnion.stChatReq.stReqBody.stChatRedPacketReq.bChatType = Convert.ToByte(FChatMgr.convertChatChnToChatType(chn));
            // The message id is the send time in whole seconds, so two sends within one second
            // carry the same id.
            reqUnion.stChatReq.stReqBody.stChatRedPacketReq.iMsgId = generateMsgId();
            reqUnion.stChatReq.stReqBody.stChatRedPacketReq.stChatBody = new ChatBody();
            reqUnion.stChatReq.stReqBody.stChatRedPacketReq.stChatBody.szContent = TDRTools.strToByte(content);
            if (chatExInfo != null)
            {
                reqUnion.stChatReq.stReqBody.stChatRedPacketReq.stChatBody.stExInfo = chatExInfo;
            }
        }
        else
        {
            reqUnion.stChatReq.stReqBody.stChatNormalReq = new ChatNormalReq();
            reqUnion.stChatReq.stReqBody.stChatNormalReq.ullReceiverId = 0;        //这个不需要
            reqUnion.stChatReq.stReqBody.stChatNormalReq.bNeedName = Convert.ToByte(true);
            reqUnion.stChatReq.stReqBody.stChatNormalReq.bChatType = Convert.ToByte(FChatMgr.convertChatChnToChatType(chn));
            reqUnion.stChatReq.stReqBody.stChatNormalReq.iMsgId = generateMsgId();
            reqUnion.stChatReq.stReqBody.stChatNormalReq.stChatBody = new ChatBody();
            reqUnion.stChatReq.stReqBody.stChatNormalReq.stChatBody.szContent = TDRTools.strToByte(content);
            if (chatExInfo != null)
            {
                reqUnion.stChatReq.stReqBody.stChatNormalReq.stChatBody.stExInfo = chatExInfo;
            }
        }
        // The request is sent before the local fields are updated; no local copy of the message is
        // added to a record here.
        CoreEntry.NetConnect.SendMsg(CSMsgID.CS_MSG_CHAT_REQ, 0, reqUnion);

        FChatInfo chatInfo = new FChatInfo();
        chatInfo.chn = chn;
        chatInfo.sender.id = myPlayerId;
        chatInfo.sender.name = GameDataMgr.GetDBString(RoleInfoCache.playerBase.szName, false);
        chatInfo.receiver.id = 0;
        chatInfo.receiver.name = string.Empty;
        chatInfo.text = content;

        // Saved after sending so isError can restore the text if the server rejects it.
        LAST_CHAT_CONTENT = content;
        CUR_INPUT_CONTENT = string.Empty;
        //在战队聊天频道可能需要做的事情
        if (chn == EChatChn.LeagueTeam)
        {
            Messenger.Broadcast("UI_StartBlur");
            UIGlobalMethods.ShowPromptTips(11663);
        }
    }

    /// <summary>
    /// Same id as gameContext.playerRoleId, read fresh on each access.
    /// </summary>
    public ulong myPlayerId { get { return CoreEntry.gameContext.playerRoleId; } }

    /// TryGet
    public FChatRecord getOrCreateChatRecord(EChatChn chn)
    {
        FChatRecord record;
        //单个聊天频道对应上限500条聊天记录
        if (dicChatRecord.TryGetValue(chn, out record))
        {
            return record;
        }

        int max = 500;
        if(chn == EChatChn.League)
        {
            max = 500;
        }else if (chn == EChatChn.LeagueRedPacket)
        {
            max = 25;
        }else if (chn == EChatChn.LeagueTeam)
        {
            max = 5;
        }

        record = new FChatRecord(max);
        dicChatRecord[chn] = record;

        return record;
    }

    /// <summary>
    /// Searches the channel record linearly for the first entry with a matching sequeID. Returns
    /// null when the channel has no record or nothing matches.
    /// </summary>
    public FChatInfo getSingleChatRecord(EChatChn chn, ulong ID)
    {
        FChatRecord record;
        if (dicChatRecord.TryGetValue(chn, out record))
        {
            for (int i = 0; i < record.chats.Count; i++)
            {
                if (record.chats[i].sequeID == ID)
                {
                    return record.chats[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Skips the update when the stored state has the same packet id, state and receiver count.
    /// Otherwise it stores the given object and broadcasts LeagueSpecialMsgStateUpdated with the
    /// key.
    /// </summary>
    public void SetRedPacketState(ulong ID, LeagueRedPacketSimInfoOne state)
    {
        if (dicRedPacketState.ContainsKey(ID))
        {
            var redPacket = dicRedPacketState[ID];
            if (redPacket.ullRedPacketID == state.ullRedPacketID && redPacket.bState == state.bState && redPacket.wReceiverNum == state.wReceiverNum)
            {
                return;
            }
        }

        dicRedPacketState[ID] = state;
        Messenger.Broadcast<ulong>("LeagueSpecialMsgStateUpdated", ID);
    }

    public LeagueRedPacketSimInfoOne GetRedPacketState(ulong ID)
    {
        if (dicRedPacketState.ContainsKey(ID))
        {
            return dicRedPacketState[ID];
        }

        return null;
    }

    /// <summary>
    /// Follows the same compare, store and broadcast steps as SetRedPacketState and uses the same
    /// event name, so listeners get both red-packet and room ids from one event.
    /// </summary>
    public void SetRoomStatus(ulong roomID, byte status)
    {
        if (dicRoomStatus.ContainsKey(roomID))
        {
            var st = dicRoomStatus[roomID];
            if (st == status) return;
        }

        dicRoomStatus[roomID] = status;
        Messenger.Broadcast<ulong>("LeagueSpecialMsgStateUpdated", roomID);
    }

    /// <summary>
    /// Rooms with no stored status report 1.
    /// </summary>
    public byte GetRoomStatus(ulong roomID)
    {
        if (dicRoomStatus.ContainsKey(roomID))
        {
            return dicRoomStatus[roomID];
        }

        return 1;//默认开放
    }

    /// <summary>
    /// Whole seconds of MobaTime.CurrentMilliSecond; for example, 1,700,000,123 ms gives 1,700,000.
    /// </summary>
    private int generateMsgId()
    {
        return (int)(MobaTime.CurrentMilliSecond / 1000); //时间戳
    }

    public ulong privateReceiverId { get { return (ulong)(_privateReciver != null ? _privateReciver.id : 0); } }

    /// <summary>
    /// Builds a system entry whose sender is SYSTEM_ID and whose sender name is a prompt string.
    /// </summary>
    void addSystemChatInfo(string content)
    {
        var chatInfo = new FChatInfo();
        chatInfo.chn = EChatChn.System;
        chatInfo.text = content;
        chatInfo.sender = new FChatPlayer(SYSTEM_ID, UIGlobalMethods.GetTipsPromptBoxString(1505));
        addSystemChatInfo(chatInfo);
    }

    /// <summary>
    /// Files the entry under the channel currently on screen rather than under chatInfo.chn
    /// (System). It also copies the entry into All when curShowChn is nonzero, and it broadcasts
    /// the general new-chat event rather than the league one.
    /// </summary>
    void addSystemChatInfo(FChatInfo chatInfo)
    {
        FChatRecord record = getOrCreateChatRecord(curShowChn);
        record.addChat(chatInfo);
        if (curShowChn != 0)
        {
            FChatRecord allRecord = getOrCreateChatRecord(EChatChn.All);
            allRecord.addChat(chatInfo);
        }
        if (_worldUnreadNum > 0) _worldUnreadNum++;

        //派发本聊天频道收到新聊天
        Messenger.Broadcast<EChatChn>("UI_CHAT_RECEIV_NEW_CHAT", chatInfo.chn);

    }

    /// <summary>
    /// Collects wRecordNum full records and the red-packet and room records turned into full form,
    /// sorts them oldest first by sequence id, then processes them like pushed chat.
    /// </summary>
    public void SetLeagueChatRecord(CSLeagueGetChatRecordRes res)
    {
        List<ChatMsg> receiveMsgList = new List<ChatMsg>();
        for (int i = 0; i < res.wRecordNum; i++)
        {
            ChatMsg mm = res.astRecord[i];
            receiveMsgList.Add(mm);
        }

        for (int i = 0; i < res.stExChatRecord.stRedPacketRecord.wRedPacketNum; i++)
        {
            receiveMsgList.Add(ConvertLeagueChatData(res.stExChatRecord.stRedPacketRecord.astRedPacket[i]));
        }

        for (int i = 0; i < res.stExChatRecord.stRoomRecord.wRoomNum; i++)
        {
            receiveMsgList.Add(ConvertLeagueChatData(res.stExChatRecord.stRoomRecord.astRomm[i]));
        }

        // List.Sort is not stable, so records with equal sequence ids may come out in any order.
        receiveMsgList.Sort(SortByIndex);

        NotifyChatRecord(receiveMsgList);
    }
    /// <summary>
    /// 将简版的聊天数据转换为完整的聊天数据，以方便后续的处理
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    ChatMsg ConvertLeagueChatData(ChatSimpleMsg msg)
    {
        ChatMsg newMsg = new ChatMsg();
        newMsg.ullSenderId = msg.ullSenderId;
        newMsg.szSenderName = msg.szSenderName;
        newMsg.iSequence = msg.iSequence;
        newMsg.bPlatVip = msg.bPlatVip;
        newMsg.bGameVip = msg.bGameVip;
        newMsg.dwSendTime = msg.dwSendTime;
        newMsg.stChatBody = new ChatBody();
        newMsg.stChatBody.szContent = msg.stChatSimpleBody.szContent;
        newMsg.stChatBody.stExInfo = new ChatExInfo();
        newMsg.stChatBody.stExInfo.bType = msg.stChatSimpleBody.stExInfo.bType;
        newMsg.stChatBody.stExInfo.ullSequenceID = msg.stChatSimpleBody.stExInfo.ullSequenceID;
        newMsg.stChatBody.stExInfo.stExinfo = new ChatExInfoUnion();
        // Only room (type 2) and red-packet (type 1) details are copied; any other type gets an
        // empty info union.
        if (msg.stChatSimpleBody.stExInfo.bType == 2)
        {
            newMsg.stChatBody.stExInfo.stExinfo.stRoom = new ChatExInfoRoom();
            newMsg.stChatBody.stExInfo.stExinfo.stRoom.ullRoomID = msg.stChatSimpleBody.stExInfo.stExinfo.stRoom.ullRoomID;
            newMsg.stChatBody.stExInfo.stExinfo.stRoom.iMainlandID = msg.stChatSimpleBody.stExInfo.stExinfo.stRoom.iMainlandID;
            newMsg.stChatBody.stExInfo.stExinfo.stRoom.bPlayType = msg.stChatSimpleBody.stExInfo.stExinfo.stRoom.bPlayType;
            newMsg.stChatBody.stExInfo.stExinfo.stRoom.bMatchType = msg.stChatSimpleBody.stExInfo.stExinfo.stRoom.bMatchType;
            newMsg.stChatBody.stExInfo.stExinfo.stRoom.bIsRoom = msg.stChatSimpleBody.stExInfo.stExinfo.stRoom.bIsRoom;
            newMsg.stChatBody.stExInfo.stExinfo.stRoom.ullTeamID = msg.stChatSimpleBody.stExInfo.stExinfo.stRoom.ullTeamID;
        }
        else if (msg.stChatSimpleBody.stExInfo.bType == 1)
        {
            newMsg.stChatBody.stExInfo.stExinfo.stRedPacket = new ChatExInfoRedPacket();
            newMsg.stChatBody.stExInfo.stExinfo.stRedPacket.iMoneyNum = msg.stChatSimpleBody.stExInfo.stExinfo.stRedPacket.iMoneyNum;
            newMsg.stChatBody.stExInfo.stExinfo.stRedPacket.wReceviceNum = msg.stChatSimpleBody.stExInfo.stExinfo.stRedPacket.wReceviceNum;
            newMsg.stChatBody.stExInfo.stExinfo.stRedPacket.bMoneyType = msg.stChatSimpleBody.stExInfo.stExinfo.stRedPacket.bMoneyType;
        }
        return newMsg;
    }

    /// <summary>
    /// Orders by ascending ullSequenceID; for example, 5 against 9 returns -1, so 5 comes first.
    /// </summary>
    int SortByIndex(ChatMsg left, ChatMsg right)
    {
        if(left.stChatBody.stExInfo.ullSequenceID > right.stChatBody.stExInfo.ullSequenceID)
        {
            return 1;
        }
        else if (left.stChatBody.stExInfo.ullSequenceID < right.stChatBody.stExInfo.ullSequenceID)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// Works like notifyChat but without the League type check or the sound. It also collects
    /// red-packet ids and the latest room per team, and after the loop queries their states.
    /// </summary>
    void NotifyChatRecord(List<ChatMsg> chatList)
    {
        Dictionary<ulong, FChatPlayer> banList = CoreEntry.memoryServerMgr.ChatBannedList;
        List<ulong> unKnowIDList = new List<ulong>();
        List<ulong> redPacketList = new List<ulong>();
        Dictionary<ulong, ulong> roomList = new Dictionary<ulong, ulong>();
        for (int i = 0; i < chatList.Count; i++)
        {
            ChatMsg chatMsg = chatList[i];
            //如果是黑名单里的，将消息丢弃
            if (banList.ContainsKey(chatMsg.ullSenderId))
            {
                continue;
            }
            //转换数据类型
            FChatInfo chatInfo = new FChatInfo();
            if (chatMsg.stChatBody.stExInfo.bType == 2)
            {
                chatInfo.chn = EChatChn.LeagueTeam;
                chatInfo.chatExInfo = chatMsg.stChatBody.stExInfo;
                chatInfo.sequeID = chatMsg.stChatBody.stExInfo.ullSequenceID;
                chatInfo.text = TDRTools.byteToStr(chatMsg.stChatBody.szContent);
                // Keyed by team id, so a later record for the same team overwrites the room id;
                // because the list is sorted ascending, the newest room wins.
                roomList[chatMsg.stChatBody.stExInfo.stExinfo.stRoom.ullTeamID] = chatMsg.stChatBody.stExInfo.stExinfo.stRoom.ullRoomID;
            }
            else if (chatMsg.stChatBody.stExInfo.bType == 1)
            {
                chatInfo.chn = EChatChn.LeagueRedPacket;
                chatInfo.chatExInfo = chatMsg.stChatBody.stExInfo;
                chatInfo.sequeID = chatMsg.stChatBody.stExInfo.ullSequenceID;
                redPacketList.Add(chatInfo.sequeID);
            }
            else if (chatMsg.stChatBody.stExInfo.bType == 0)
            {
                chatInfo.chn = EChatChn.League;
                chatInfo.chatExInfo = null;
                chatInfo.sequeID = chatMsg.stChatBody.stExInfo.ullSequenceID;
            }
            chatInfo.time = (uint)(chatMsg.stChatBody.stExInfo.ullSequenceID >> 16);
            chatInfo.sender.id = chatMsg.ullSenderId;
            chatInfo.sender.name = TDRTools.byteToStr(chatMsg.szSenderName);
            chatInfo.text = TDRTools.byteToStr(chatMsg.stChatBody.szContent);
            bool addUnreadCnt = IsUnreadCountAdded(chatInfo.chn);
            addChatInfo(chatInfo, addUnreadCnt);
            checkDirtyWord(chatInfo.text);

            //普通信息需要加到聊天历史中
            if (chatMsg.stChatBody.stExInfo.bType == 2)
            {
                FChatInfo normalChatInfo = new FChatInfo();
                normalChatInfo.text = TDRTools.byteToStr(chatMsg.stChatBody.szContent);
                if (normalChatInfo.text.Trim() != string.Empty)
                {
                    normalChatInfo.chn = EChatChn.League;
                    normalChatInfo.chatExInfo = null;
                    normalChatInfo.time = (uint)(chatMsg.stChatBody.stExInfo.ullSequenceID >> 16);
                    normalChatInfo.sender.id = chatMsg.ullSenderId;
                    normalChatInfo.sender.name = TDRTools.byteToStr(chatMsg.szSenderName);
                    bool addUnreadCnt2 = IsUnreadCountAdded(normalChatInfo.chn);
                    addChatInfo(normalChatInfo, addUnreadCnt2);
                    checkDirtyWord(normalChatInfo.text);
                }
            }
            CSSimRole target = OtherPlayersInfoMgr.GetPlayerRoleInfoByRoleID(chatInfo.sender.id);
            if (target == null)
            {
                unKnowIDList.Add(chatInfo.sender.id);
            }
        }
        if (unKnowIDList.Count > 0)
        {
            CoreEntry.gameContext.OtherPlayersInfoMgr.SendQueryPlayerSimrole(unKnowIDList);
        }
        // Red-packet and room state queries go out only when the batch held such records.
        if (redPacketList.Count > 0)
        {
            CheckTheRedPacketState(redPacketList);
        }
        if (roomList.Count > 0)
        {
            CheckTheRoomStatus(roomList);
        }
    }

    /// <summary>
    /// Sends one state request for the whole id list under the player's current league.
    /// </summary>
    public void CheckTheRedPacketState(List<ulong> redPacketList)
    {
        LeagueDataCache.SendRedPacketState(RoleInfoCache.LeagueID, redPacketList);
    }

    /// <summary>
    /// Sends one room state request per team, with the team id as key and the room id as value.
    /// </summary>
    void CheckTheRoomStatus(Dictionary<ulong, ulong> teamList)
    {
        foreach (var item in teamList)
        {
            LeagueDataCache.SendLeagueRoomState(item.Key, item.Value);
        }
    }

    /// <summary>
    /// Re-queries every team card in the League record and skips rooms whose stored status is 0;
    /// rooms with no stored status are queried too. The League record must already exist, because
    /// the dictionary indexer throws KeyNotFoundException otherwise.
    /// </summary>
    public void CheckActiveRoomState()
    {
        FChatRecord record = dicChatRecord[EChatChn.League];

        for (int i = 0; i < record.chats.Count; i++)
        {
            FChatInfo chatItem = record.chats[i];
            if (chatItem == null || chatItem.chatExInfo == null)
            {
                continue;
            }

            if (chatItem.chatExInfo.bType == 2)
            {//队伍
                ulong teamID = chatItem.chatExInfo.stExinfo.stRoom.ullTeamID;
                ulong roomID = chatItem.chatExInfo.stExinfo.stRoom.ullRoomID;
                if (dicRoomStatus.ContainsKey(roomID) && dicRoomStatus[roomID] == 0)
                {
                    continue;
                }
                LeagueDataCache.SendLeagueRoomState(teamID, roomID);
            }
        }
    }

    /// <summary>
    /// Searches the red-packet record for an entry with extra info whose sequeID matches; chatinfo
    /// is null when there is no record or no match.
    /// </summary>
    public void GetChatByRedID(out FChatInfo chatinfo, ulong redID)
    {
        FChatRecord record;
        if (dicChatRecord.TryGetValue(EChatChn.LeagueRedPacket, out record))
        {
            for (int i = 0; i < record.chats.Count; i++)
            {
                if (record.chats[i].chatExInfo != null && record.chats[i].chatExInfo.stExinfo != null && record.chats[i].sequeID == redID)
                {//红包
                    chatinfo = record.chats[i];
                    return;
                }
            }
        }

        chatinfo = null;
    }

    /// <summary>
    /// Reads the League record, which holds mirror copies of red packets, and needs that record to
    /// exist. It returns the sequeID of each type-1 entry.
    /// </summary>
    public List<ulong> GetRedPackets()
    {
        List<ulong> ret = new List<ulong>();
        FChatRecord record = dicChatRecord[EChatChn.League];
        for (int i = 0; i < record.chats.Count; i++)
        {
            FChatInfo chatItem = record.chats[i];
            if (chatItem == null || chatItem.chatExInfo == null)
            {
                continue;
            }

            if (chatItem.chatExInfo.bType == 1)
            {//红包
                ret.Add(chatItem.sequeID);
            }
        }
        return ret;
    }

    /// <summary>
    /// Despite its name it returns team ids, taken from each type-2 entry in the League record;
    /// that record must exist.
    /// </summary>
    public List<ulong> GetRoomIDList()
    {
        List<ulong> ret = new List<ulong>();
        FChatRecord record = dicChatRecord[EChatChn.League];
        for (int i = 0; i < record.chats.Count; i++)
        {
            FChatInfo chatItem = record.chats[i];
            if (chatItem == null || chatItem.chatExInfo == null)
            {
                continue;
            }
            if (chatItem.chatExInfo.bType == 2)
            {//队伍
                ret.Add(chatItem.chatExInfo.stExinfo.stRoom.ullTeamID);
            }
        }
        return ret;
    }
}
