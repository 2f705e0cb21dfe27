/*
 * Runs the player's features in the live program. Each test reaches a state through TestGame
 * (Start, Online, Frames, RunUntil) and sets the in-process GameServer's answers or failures. It
 * then checks the effects through Messenger events, the message box, tips, caches such as
 * RoleInfoCache, and the requests the server recorded. Screens are built from hand-made GameObject
 * trees registered with Resources under the paths the program loads, then opened through UIManager
 * or UICamera.Notify. The trees are destroyed and unregistered in finally blocks. The program and
 * the server are shared, so counts are taken against start values (Handled, GuideSteps,
 * LogoChanges, TlogReports), and changed server data is put back, sometimes followed by a fresh
 * sign-in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JALBEREN;
using Moba;
using MOBAProtocol;
using UnityEngine;
using Xunit;

// The player's own jobs from the program's start: names, match records, league chat, the system
// guide, the event report and the player and hero screens.
public class PlayerTests
{
    private static void Online()
    {
        TestGame.Online();
    }

    /// <summary>
    /// Listens for a parameterless event and runs frames until it fires or the limit, 10 by
    /// default, is reached. It returns whether the event fired, and the finally removes the
    /// listener even when RunUntil throws.
    /// </summary>
    private static bool WaitFor(string eventName, int frames = 10)
    {
        bool seen = false;
        Callback onEvent = () => seen = true;
        Messenger.AddListener(eventName, onEvent);
        try
        {
            return TestGame.RunUntil(() => seen, frames);
        }
        finally
        {
            Messenger.RemoveListener(eventName, onEvent);
        }
    }

    // ---- Names ----

    [Fact]
    public void RandomNamesComeInTurnAndANewRequestBringsNewOnes()
    {
        Online();
        int id;
        // With three names per reply, GetNextValidName hands them out in turn with ids 0, 1 and 2.
        // The HashSet proves they differ, and a fourth call begins the pool again.
        GameServer.Instance.RandNameCount = 3;
        NameSetMgr.SendGetNameReq();
        Assert.True(WaitFor("UI_ServerNameHasCome"));
        string first = NameSetMgr.GetNextValidName(out id);
        Assert.Equal(0, id);
        string second = NameSetMgr.GetNextValidName(out id);
        string third = NameSetMgr.GetNextValidName(out id);
        Assert.Equal(2, id);
        Assert.Equal(3, new HashSet<string> { first, second, third }.Count);
        // All three handed out: the pool starts over.
        Assert.Equal(first, NameSetMgr.GetNextValidName(out id));

        // A new reply replaces the pool with the server's next names.
        NameSetMgr.SendGetNameReq();
        Assert.True(WaitFor("UI_ServerNameHasCome"));
        string next = NameSetMgr.GetNextValidName(out id);
        Assert.NotEqual(first, next);
        // The new pool's first name is also what the name manager returns for id 0.
        Assert.Equal(next, CoreEntry.gameContext.NameSetMgr.GetNameById(0));
    }

    [Fact]
    public void RenameReplyUpdatesTheCachedNameAndTheCooldownHolds()
    {
        Online();
        // A last change time of 0 lies far enough in the past that the cooldown allows a rename.
        RoleInfoCache.playerBase.dwLastChangeNameTime = 0;
        Assert.True(NameSetMgr.CheckCanChangeName());

        // Once the success event fires, the cached base name must already hold the new name.
        NameSetMgr.SendChangeNameReq("StarFox", 0, 1);
        Assert.True(WaitFor("UI_NameSetSuccess"));
        Assert.Equal("StarFox", GameDataMgr.GetDBString(RoleInfoCache.playerBase.szName, false));
        // The own short info was not known: it is asked for and then carries the new name.
        Assert.True(TestGame.RunUntil(() => OtherPlayersInfoMgr.GetPlayerRoleInfoByRoleID(RoleInfoCache.playerID) != null, 10));
        Assert.Equal("StarFox", TDRTools.byteToStr(OtherPlayersInfoMgr.GetPlayerRoleInfoByRoleID(RoleInfoCache.playerID).stSimBaseInfo.szName));

        // Changed just now: the 86400 s cooldown of the config table holds.
        Assert.False(NameSetMgr.CheckCanChangeName());
        Assert.NotEqual(string.Empty, NameSetMgr.GetCDTimeStr());
        // A change exactly one cooldown ago (current time minus 86400 s) is enough for the check
        // to pass again.
        RoleInfoCache.playerBase.dwLastChangeNameTime = ServerTime.CurrentTime - 86400;
        Assert.True(NameSetMgr.CheckCanChangeName());
    }

    [Fact]
    public void RenameRefusedByTheServerKeepsTheNameAndShowsTheError()
    {
        Online();
        string before = GameDataMgr.GetDBString(RoleInfoCache.playerBase.szName, false);
        // The next rename is refused with the character-exists code. The box then shows the text
        // keyed Text_ErrorCodeDescTable_10, the success event never fires and the cached name
        // stays as it was.
        GameServer.Instance.FailNext(CSMsgID.CSCHANGE_NAME_REQ, ErrCodeDefine.MOBAErrCode_CharacterAlreadyExists);
        bool renamed = false;
        Callback onRenamed = () => renamed = true;
        Messenger.AddListener("UI_NameSetSuccess", onRenamed);
        NameSetMgr.SendChangeNameReq("Taken", 0, 0);
        Assert.True(TestGame.RunUntil(() => MessageBox.IsShowing, 10));
        Assert.Equal(Localization.Get("Text_ErrorCodeDescTable_10"), MessageBox.CurrentText);
        Messenger.RemoveListener("UI_NameSetSuccess", onRenamed);
        Assert.False(renamed);
        Assert.Equal(before, GameDataMgr.GetDBString(RoleInfoCache.playerBase.szName, false));
        // The box is pressed so that later tests start with no box showing.
        MessageBox.Press(true);
    }

    [Fact]
    public void NameLengthCountsACjkCharacterAsTwo()
    {
        TestGame.Start();
        // GetStringLen counts an ASCII character as one and a CJK character as two, so a名b is 1 +
        // 2 + 1 = 4 and 名字ab is 2 + 2 + 1 + 1 = 6. GetSubString with 2 returns a中.
        Assert.Equal(4, NameSetMgr.GetStringLen("a名b"));
        Assert.Equal(6, NameSetMgr.GetStringLen("名字ab"));
        Assert.Equal("a中", NameSetMgr.GetSubString("a中文", 2));
        // Nine CJK characters, 27 UTF-8 bytes, pass. Eleven, 33 bytes, fail with tip 11267.
        Assert.True(NameSetMgr.CheckCharValidity("中文名字十个字好了"));
        // Eleven CJK characters are 33 UTF-8 bytes: too long, though under 14 characters.
        TipsMgr.CurrentSysTips = null;
        Assert.False(NameSetMgr.CheckCharValidity("一二三四五六七八九十一"));
        Assert.Equal(CoreEntry.dataMgr.GetString(11267), TipsMgr.CurrentSysTips);
        // Each refused name leaves its own tip: fifteen ASCII letters give 11264, a space gives
        // 11265 and brackets give 11266.
        Assert.False(NameSetMgr.CheckCharValidity("abcdefghijklmno"));
        Assert.Equal(CoreEntry.dataMgr.GetString(11264), TipsMgr.CurrentSysTips);
        Assert.False(NameSetMgr.CheckCharValidity("a b"));
        Assert.Equal(CoreEntry.dataMgr.GetString(11265), TipsMgr.CurrentSysTips);
        Assert.False(NameSetMgr.CheckCharValidity("[ab]"));
        Assert.Equal(CoreEntry.dataMgr.GetString(11266), TipsMgr.CurrentSysTips);
        // The tip is cleared so that later tests do not read this one.
        TipsMgr.CurrentSysTips = null;
    }

    // ---- Match records ----

    private static PvpBattleStatisticOneCS Record(int endTime, bool saved = false)
    {
        // Builds a one-camp record whose end time identifies it in the tests. Its single player's
        // money is endTime × 100, so Record(9) carries 900, and saved sets bIsSaved to 1.
        PvpBattleStatisticOneCS one = new PvpBattleStatisticOneCS();
        one.stBattleStatistic.iEndTime = endTime;
        one.stBattleStatistic.iCampNum = 1;
        one.stBattleStatistic.astCampStatistic[0].iCampID = 1;
        one.stBattleStatistic.astCampStatistic[0].iPlayerNum = 1;
        one.stBattleStatistic.astCampStatistic[0].astPlayerStatistic[0].iMoney = endTime * 100;
        one.bIsSaved = (byte)(saved ? 1 : 0);
        return one;
    }

    /// <summary>
    /// Sends the record request and waits up to ten frames for UI_GetPVPRecordData.
    /// </summary>
    private static void GetRecords()
    {
        bool got = false;
        Callback<CSHeroPerformanceInfo> onGot = info => got = true;
        Messenger.AddListener("UI_GetPVPRecordData", onGot);
        PVPMatchRecordMgr.SendGetRecordData();
        Assert.True(TestGame.RunUntil(() => got, 10));
        Messenger.RemoveListener("UI_GetPVPRecordData", onGot);
    }

    /// <summary>
    /// Saves or unsaves the record with that end time for the given match type (0 unless another is
    /// passed), then waits for the save event.
    /// </summary>
    private static void SaveRecord(int endTime, bool save, int matchType = 0)
    {
        PVPMatchRecordMgr.SendSaveRecordData(endTime, save, matchType);
        Assert.True(WaitFor("UI_SavePVPRecordData"));
    }

    [Fact]
    public void MatchRecordsKeepTenUnsavedNewestFirstAndThreeSavedMakeFull()
    {
        Online();
        GameServer.Instance.PvpRecords.Clear();
        GameServer.Instance.PvpRankRecords.Clear();
        // The server holds twelve plain records with end times 1..12 and two ranked ones, 40 and
        // 50.
        for (int t = 1; t <= 12; t++) GameServer.Instance.PvpRecords.Add(Record(t));
        GameServer.Instance.PvpRankRecords.Add(Record(40));
        GameServer.Instance.PvpRankRecords.Add(Record(50));

        GetRecords();
        List<PvpBattleStatisticOneCS> list = PVPMatchRecordMgr.MatchRecordData.MatchRecordList;
        // Ten records are kept, newest first: 12 down to 3, so 1 and 2 are dropped. The ranked
        // list likewise puts 50 first.
        Assert.Equal(10, list.Count);
        Assert.Equal(12, list[0].stBattleStatistic.iEndTime);
        Assert.Equal(3, list[9].stBattleStatistic.iEndTime);
        Assert.Equal(50, PVPMatchRecordMgr.pvpRankRecordList[0].stBattleStatistic.iEndTime);
        // A second reply rebuilds the lists rather than adding to them.
        GetRecords();
        Assert.Equal(10, list.Count);
        Assert.Equal(2, PVPMatchRecordMgr.pvpRankRecordList.Count);

        // Saving 12 marks it at once, and it sits first in the list. Three saved normal records
        // make match type 0 full, but not after two. The ranked list is counted apart, so it is
        // not full after these saves.
        SaveRecord(12, true);
        Assert.Equal(1, list[0].bIsSaved);
        SaveRecord(11, true);
        Assert.False(PVPMatchRecordMgr.MatchRecordData.IsFull(0));
        SaveRecord(10, true);
        Assert.True(PVPMatchRecordMgr.MatchRecordData.IsFull(0));
        // Ranked records are counted in their own list.
        Assert.False(PVPMatchRecordMgr.MatchRecordData.IsFull((int)PVP_MATCH_TYPE.PVP_MATCH_TYPE_RANKING));
        SaveRecord(50, true, (int)PVP_MATCH_TYPE.PVP_MATCH_TYPE_RANKING);
        Assert.Equal(1, PVPMatchRecordMgr.pvpRankRecordList[0].bIsSaved);

        // Saved records do not count toward the ten: three new ones fit, the fourth drops the
        // oldest unsaved.
        for (int t = 13; t <= 15; t++) PVPMatchRecordMgr.MatchRecordData.Insert(Record(t));
        // 12, 11 and 10 are saved and sit outside the ten. After inserting 13, 14 and 15 there are
        // 3 saved and 10 unsaved (15..13 and 9..3), 13 in all. Inserting 16 drops 3, the oldest
        // unsaved, so the list stays at 13 with 16 first and 4 last.
        Assert.Equal(13, list.Count);
        PVPMatchRecordMgr.MatchRecordData.Insert(Record(16));
        Assert.Equal(13, list.Count);
        Assert.Equal(16, list[0].stBattleStatistic.iEndTime);
        Assert.Equal(4, list[12].stBattleStatistic.iEndTime);
        // Unsaving one lifts the unsaved count to eleven: the oldest unsaved goes.
        SaveRecord(12, false);
        Assert.Equal(10, list.FindAll(r => r.bIsSaved == 0).Count);
        Assert.DoesNotContain(list, r => r.stBattleStatistic.iEndTime == 4);
    }

    [Fact]
    public void RecordReplyWithAnErrorKeepsTheLists()
    {
        Online();
        GameServer.Instance.PvpRecords.Clear();
        GameServer.Instance.PvpRecords.Add(Record(7));
        GetRecords();
        Assert.Single(PVPMatchRecordMgr.MatchRecordData.MatchRecordList);
        GameServer.Instance.PvpRecords.Add(Record(8));
        // The second request fails even though the server now has record 8, and the list must
        // still hold only record 7 from the first reply.
        GameServer.Instance.FailNext(CSMsgID.CSMSG_ID_GET_PVP_RESULT_RECORD_REQ, ErrCodeDefine.Err_GameImp_NotEnough_Money);
        PVPMatchRecordMgr.SendGetRecordData();
        Assert.True(TestGame.RunUntil(() => MessageBox.IsShowing, 10));
        // The error table lacks this code: the box names it.
        Assert.Equal("Error 1001", MessageBox.CurrentText);
        MessageBox.Press(true);
        Assert.Single(PVPMatchRecordMgr.MatchRecordData.MatchRecordList);
    }

    [Fact]
    public void RecordUpdateNoticeSumsTheOwnCampsMoney()
    {
        Online();
        CSMsgResUnion notice = new CSMsgResUnion();
        notice.stResOK.stBody.stPvpResultRecordUpdateNotify.stRecordInfo = Record(9);
        // With the player on the blue team, the money from Record(9)'s camp 1 is 9 × 100 = 900 and
        // must land in campTotalMoney[1]. The record and hero 101's performance are added to their
        // lists.
        CoreEntry.gameContext.battleTeamType = BattleTeamType.TeamType_Blue;
        notice.stResOK.stBody.stPvpResultRecordUpdateNotify.stHeroPerformance.wHeroID = 101;
        NetMsgReponse.Dispatch(CSMsgID.CSMSG_ID_PVP_RESULT_RECORD_UPDATE_NOTIFY, ErrCodeDefine.Err_OK, notice);
        Assert.Equal(900, CoreEntry.gameContext.battleInfo.campTotalMoney[1]);
        Assert.Contains(PVPMatchRecordMgr.MatchRecordData.MatchRecordList, r => r.stBattleStatistic.iEndTime == 9);
        Assert.Contains(PVPMatchRecordMgr.HeroRecordData.HeroRecordList, h => h.wHeroID == 101);
    }

    // ---- League chat ----

    private static CSMsgResUnion ChatNotice(ulong sender, string text, ulong seq, byte type = 0)
    {
        // Wraps one league chat line in a chat notify with the sim-notify sub id. That is the form
        // NetMsgReponse.Dispatch takes for CS_MSG_CHAT_NOTIFY.
        CSMsgResUnion notice = new CSMsgResUnion();
        CSChatNotify notify = notice.stResOK.stBody.stChatNotify;
        notify.stCookie.iSubMsgID = (int)CS_SUB_MSGID_CHAT.CS_SUB_MSGID_CHAT_SIM_NOTIFY_CLIENT;
        CSChatMsgNotify msgs = notify.stNotifyBody.stChatMsgNotify;
        msgs.bChatType = (byte)FChatMgr.ChatType.League;
        msgs.bMsgNum = 1;
        msgs.astChatMsg[0] = ChatLine(sender, text, seq, type);
        return notice;
    }

    /// <summary>
    /// The sequence id carries the line's time shifted left 16 bits. The tests pass t &lt;&lt; 16
    /// and read t back as the time, and extra low bits leave the time alone: ((ulong)501 &lt;&lt;
    /// 16) + 1 still gives 501.
    /// </summary>
    private static ChatMsg ChatLine(ulong sender, string text, ulong seq, byte type = 0)
    {
        ChatMsg msg = new ChatMsg();
        msg.ullSenderId = sender;
        msg.stChatBody.szContent = Encoding.UTF8.GetBytes(text);
        msg.stChatBody.stExInfo.bType = type;
        msg.stChatBody.stExInfo.ullSequenceID = seq;
        return msg;
    }

    private static LeagueChatMgr Chat
    {
        get { return CoreEntry.gameContext.LeagueChatMgr; }
    }

    [Fact]
    public void LeagueChatLineComesBackAsANoticeAndIsStored()
    {
        Online();
        // Uninit empties the chat records, so the first stored league line is this one.
        Chat.Uninit();
        // The text is kept as LAST_CHAT_CONTENT when it is sent. The stored line only arrives with
        // the server's notice.
        Chat.SendChatReq(EChatChn.League, "hello league");
        Assert.Equal("hello league", Chat.LAST_CHAT_CONTENT);
        EChatChn received = EChatChn.All;
        Callback<EChatChn> onChat = chn => received = chn;
        Messenger.AddListener("UI_CHAT_RECEIV_LEAGUE_CHAT", onChat);
        Assert.True(TestGame.RunUntil(() => received == EChatChn.League, 10));
        Messenger.RemoveListener("UI_CHAT_RECEIV_LEAGUE_CHAT", onChat);
        FChatInfo line = Chat.getOrCreateChatRecord(EChatChn.League).chats[0];
        Assert.Equal("hello league", line.text);
        Assert.Equal(RoleInfoCache.playerID, line.sender.id);
        // The line's time, in seconds, must lie between two seconds before the server's NowMs /
        // 1000 and that value itself.
        Assert.InRange((long)line.time - (long)(GameServer.Instance.NowMs / 1000), -2, 0);

        // Empty text is not sent on the league channel.
        int sent = GameServer.Instance.Handled[CSMsgID.CS_MSG_CHAT_REQ];
        Chat.SendChatReq(EChatChn.League, string.Empty);
        TestGame.Frames(3);
        Assert.Equal(sent, GameServer.Instance.Handled[CSMsgID.CS_MSG_CHAT_REQ]);
        Assert.Equal(CoreEntry.dataMgr.GetString(1502), TipsMgr.CurrentSysTips);
    }

    [Fact]
    public void ChatRefusedByTheServerPutsTheTextBackInTheInputBox()
    {
        Online();
        string content = null;
        Callback<string> onSet = text => content = text;
        Messenger.AddListener("UI_CHAT_SET_CONTENT", onSet);
        // On an invalid-content refusal the text comes back through UI_CHAT_SET_CONTENT with tip
        // 1506. A ban gives tip 1510 and no text, so that wait watches the tip instead.
        GameServer.Instance.FailNext(CSMsgID.CS_MSG_CHAT_REQ, ErrCodeDefine.ERR_CHAT_INVALID_CONTENT);
        Chat.SendChatReq(EChatChn.League, "bad words");
        Assert.True(TestGame.RunUntil(() => content != null, 10));
        Assert.Equal("bad words", content);
        Assert.Equal(CoreEntry.dataMgr.GetString(1506), TipsMgr.CurrentSysTips);
        // A banned player's text does not come back.
        content = null;
        GameServer.Instance.FailNext(CSMsgID.CS_MSG_CHAT_REQ, ErrCodeDefine.ERR_CHAT_BAN_CANNT_CHAT);
        Chat.SendChatReq(EChatChn.League, "again");
        Assert.True(TestGame.RunUntil(() => TipsMgr.CurrentSysTips == CoreEntry.dataMgr.GetString(1510), 10));
        Assert.Null(content);
        Messenger.RemoveListener("UI_CHAT_SET_CONTENT", onSet);
    }

    [Fact]
    public void LeagueChatKeepsFiveHundredLinesAndDropsBannedSenders()
    {
        TestGame.Start();
        Chat.Uninit();
        // Lines from a sender in the banned list are dropped before they are stored. Clearing the
        // list lets the next lines through.
        CoreEntry.memoryServerMgr.ChatBannedList[777] = new FChatPlayer(777, "banned");
        NetMsgReponse.Dispatch(CSMsgID.CS_MSG_CHAT_NOTIFY, ErrCodeDefine.Err_OK, ChatNotice(777, "spam", 1 << 16));
        Assert.Empty(Chat.getOrCreateChatRecord(EChatChn.League).chats);
        CoreEntry.memoryServerMgr.ChatBannedList.Clear();

        for (int i = 1; i <= 501; i++)
        {
            NetMsgReponse.Dispatch(CSMsgID.CS_MSG_CHAT_NOTIFY, ErrCodeDefine.Err_OK, ChatNotice(5, "line " + i, ((ulong)i << 16) + 1));
        }
        List<FChatInfo> chats = Chat.getOrCreateChatRecord(EChatChn.League).chats;
        Assert.Equal(500, chats.Count);
        Assert.Equal("line 2", chats[0].text);
        Assert.Equal(501u, chats[499].time);
        // A line of another chat type is not the league's.
        CSMsgResUnion world = ChatNotice(5, "world", 9 << 16);
        // A notice of the world chat type leaves the league's last line as it was.
        world.stResOK.stBody.stChatNotify.stNotifyBody.stChatMsgNotify.bChatType = (byte)FChatMgr.ChatType.World;
        NetMsgReponse.Dispatch(CSMsgID.CS_MSG_CHAT_NOTIFY, ErrCodeDefine.Err_OK, world);
        Assert.Equal("line 501", chats[499].text);
        Chat.Uninit();
    }

    [Fact]
    public void LeagueHistoryMergesInTimeOrderAndAsksForPacketAndRoomStates()
    {
        Online();
        Chat.Uninit();
        // The server is set to report room 9001 with state 0 when its state is asked for.
        GameServer.Instance.RoomStates[9001] = 0;
        // The history reply carries three kinds of line: a plain line at time 30, a red packet at
        // 10 (ex type 1, 88 money) and a room invite at 20 (ex type 2, room 9001, team 300, with
        // its own text).
        CSLeagueGetChatRecordRes res = new CSLeagueGetChatRecordRes();
        res.wRecordNum = 1;
        res.astRecord[0] = ChatLine(5, "plain", 30 << 16);
        ChatSimpleMsg packet = res.stExChatRecord.stRedPacketRecord.astRedPacket[0];
        packet.ullSenderId = 6;
        packet.stChatSimpleBody.stExInfo.bType = 1;
        packet.stChatSimpleBody.stExInfo.ullSequenceID = 10 << 16;
        packet.stChatSimpleBody.stExInfo.stExinfo.stRedPacket.iMoneyNum = 88;
        res.stExChatRecord.stRedPacketRecord.wRedPacketNum = 1;
        ChatSimpleMsg room = res.stExChatRecord.stRoomRecord.astRomm[0];
        room.ullSenderId = 7;
        room.stChatSimpleBody.szContent = Encoding.UTF8.GetBytes("join us");
        room.stChatSimpleBody.stExInfo.bType = 2;
        room.stChatSimpleBody.stExInfo.ullSequenceID = 20 << 16;
        room.stChatSimpleBody.stExInfo.stExinfo.stRoom.ullRoomID = 9001;
        room.stChatSimpleBody.stExInfo.stExinfo.stRoom.ullTeamID = 300;
        res.stExChatRecord.stRoomRecord.wRoomNum = 1;

        Chat.SetLeagueChatRecord(res);
        List<FChatInfo> league = Chat.getOrCreateChatRecord(EChatChn.League).chats;
        // Packet (10), room invite (20) and its text (20), plain line (30).
        Assert.Equal(new uint[] { 10, 20, 20, 30 }, league.ConvertAll(c => c.time).ToArray());
        // The packet line goes to the LeagueRedPacket channel with its money, and the invite also
        // adds one line to LeagueTeam. The packet id and the team id are listed for the state
        // queries that follow.
        Assert.Equal(EChatChn.LeagueRedPacket, league[0].chn);
        Assert.Equal(88, league[0].chatExInfo.stExinfo.stRedPacket.iMoneyNum);
        Assert.Single(Chat.getOrCreateChatRecord(EChatChn.LeagueTeam).chats);
        Assert.Equal(new List<ulong> { 10 << 16 }, Chat.GetRedPackets());
        Assert.Equal(new List<ulong> { 300 }, Chat.GetRoomIDList());

        // The server's states come back and are kept: the room is closed, the packet open.
        Assert.True(TestGame.RunUntil(() => Chat.GetRedPacketState(10 << 16) != null && Chat.GetRoomStatus(9001) == 0, 10));
        // Room 1234, which the reply never named, reads as status 1.
        Assert.Equal(1, Chat.GetRoomStatus(1234));
        ulong updated = 0;
        Callback<ulong> onUpdate = id => updated = id;
        Messenger.AddListener("LeagueSpecialMsgStateUpdated", onUpdate);
        LeagueRedPacketSimInfoOne same = new LeagueRedPacketSimInfoOne { ullRedPacketID = 10 << 16 };
        // A state equal to the stored one raises no update. A changed bState raises
        // LeagueSpecialMsgStateUpdated with the packet id, and re-setting room 9001 to its current
        // 0 raises nothing.
        Chat.SetRedPacketState(10 << 16, same);
        Assert.Equal(0ul, updated);
        same.bState = 2;
        Chat.SetRedPacketState(10 << 16, same);
        Assert.Equal(10ul << 16, updated);
        updated = 0;
        Chat.SetRoomStatus(9001, 0);
        Assert.Equal(0ul, updated);
        Messenger.RemoveListener("LeagueSpecialMsgStateUpdated", onUpdate);
        GameServer.Instance.RoomStates.Clear();
        Chat.Uninit();
    }

    [Fact]
    public void LeagueTeamInviteEvictsItsMirrorFromTheLeagueRecord()
    {
        TestGame.Start();
        Chat.Uninit();
        for (int i = 1; i <= 6; i++)
        {
            // Six team invites (ex type 2, empty text, times 1..6) arrive as league notices.
            NetMsgReponse.Dispatch(CSMsgID.CS_MSG_CHAT_NOTIFY, ErrCodeDefine.Err_OK, ChatNotice(5, string.Empty, (ulong)i << 16, 2));
        }
        // The team channel keeps five; the first invite also leaves the league record.
        Assert.Equal(5, Chat.getOrCreateChatRecord(EChatChn.LeagueTeam).chats.Count);
        List<FChatInfo> league = Chat.getOrCreateChatRecord(EChatChn.League).chats;
        Assert.Equal(5, league.Count);
        Assert.Equal(2u, league[0].time);
        // The invites also set the LeagueChatTeam red dot.
        Assert.True(RedDotCustomDataCache.GetRedDotData(RedDotCustomType.eRedDotCustomType_LeagueChatTeam));
        Chat.Uninit();
    }

    // ---- System guide ----

    private static void SignInAgain()
    {
        // Runs the re-login path, waits up to thirty frames for AfterLogin and then two more
        // frames. By then the sign-in reply's base data, achievements and guide bytes are in the
        // caches the asserts read.
        int logins = 0;
        Callback<int> onLogin = code => logins++;
        Messenger.AddListener("AfterLogin", onLogin);
        CoreEntry.NetConnect.ReLoginSuccess();
        Assert.True(TestGame.RunUntil(() => logins > 0, 30));
        Messenger.RemoveListener("AfterLogin", onLogin);
        TestGame.Frames(2);
    }

    [Fact]
    public void OwnBaseDataAndPvpAchievementsComeWithTheSignIn()
    {
        Online();
        GameServer server = GameServer.Instance;
        // The server's name, base data and achievements set here come back with the next sign-in.
        // The finally puts back level 1 and empty achievements and signs in again, so later tests
        // see those.
        server.RoleNames[server.RoleId] = "StarFox";
        server.RoleBase = new CSRoleBase { wLevel = 12, ullExp = 300, wVipLevel = 2 };
        server.PvpAchievement = new PvpAchievementInfoCS { dw5V5Count = 3, iRankExp = 600 };
        int updates = 0;
        Callback onUpdate = () => updates++;
        Messenger.AddListener("UI_PvpAchievementUpdate", onUpdate);
        try
        {
            SignInAgain();
            // A head built from nothing but the role id is expected to take its name, levels and
            // rank exp from what the sign-in cached.
            PlayerHeadCtrl.PlayerHead head = PlayerHeadCtrl.CreatePlayerHeadFromRoleInfo(new CSSimRole { ullRoleID = server.RoleId });
            Assert.Equal(new object[] { "StarFox", 12u, 2u, 600 }, new object[] { head.name, head.level, head.vipLevel, head.rankExp });
            Assert.Equal(300ul, RoleInfoCache.playerBase.ullExp);
            Assert.Equal(12u, RoleInfoCache.PlayerRoleLevel);
            Assert.Equal("StarFox", TDRTools.byteToStr(CoreEntry.gameContext.roleInfo.MobaAllInfo.stRoleBase.szName));
            Assert.Equal(3u, RoleInfoCache.PvpAchievementInfo.dw5V5Count);
            Assert.True(RoleInfoCache.IsPvpAchievementGet);
            // Exactly one UI_PvpAchievementUpdate is raised by this sign-in.
            Assert.Equal(1, updates);
        }
        finally
        {
            Messenger.RemoveListener("UI_PvpAchievementUpdate", onUpdate);
            server.RoleBase = new CSRoleBase { wLevel = 1 };
            server.PvpAchievement = new PvpAchievementInfoCS();
            SignInAgain();
        }
    }

    [Fact]
    public void GuideProgressComesWithTheSignInAndStepsGoToTheServer()
    {
        Online();
        // The system flags sit at the start of the 70 bytes, indexed by SysGuideFlag. The battle
        // block begins at SYS_GUIDE_DATA_LEN, with three leading bytes (two set here, to 1 and 20)
        // before its flags at SYS_GUIDE_DATA_LEN + 3 + type.
        byte[] data = new byte[70];
        data[(int)SysGuiderMgr.SysGuideFlag.Task] = 1;
        // Of the linked pair only the first is done: both start over.
        data[(int)SysGuiderMgr.SysGuideFlag.SysForcePK01] = 1;
        data[SysGuiderMgr.SYS_GUIDE_DATA_LEN] = 1;
        data[SysGuiderMgr.SYS_GUIDE_DATA_LEN + 2] = 20;
        data[SysGuiderMgr.SYS_GUIDE_DATA_LEN + 3 + (int)GuideCommonType.TYPE_GUIDE_CRYSTRAL] = 1;
        GameServer.Instance.GuideData = data;
        SignInAgain();
        Assert.Equal(1, SysGuiderMgr.GetSysguiderDataByIndex((int)SysGuiderMgr.SysGuideFlag.Task));
        Assert.Equal(0, SysGuiderMgr.GetSysguiderDataByIndex((int)SysGuiderMgr.SysGuideFlag.SysForcePK01));
        Assert.Equal(1, SysGuiderMgr.GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_CRYSTRAL));
        Assert.Equal(0, SysGuiderMgr.GetBattleGuideDateByIndex((int)GuideCommonType.TYPE_GUIDE_RANDOMPVP));
        // Past the battle block's 17 flags the answer is "done".
        Assert.Equal(255, SysGuiderMgr.GetBattleGuideDateByIndex(17));
        Assert.True(SysGuiderMgr.IsForceGuiderFinish());

        // The flags are set in memory and sent. Afterwards the server's kept bytes hold
        // TalentSkill and RANDOMPVP, which the next sign-in returns.
        SysGuiderMgr.SetSysguiderDataByIndex((int)SysGuiderMgr.SysGuideFlag.TalentSkill, 1);
        SysGuiderMgr.SetBattleGuideDataByIndex((int)GuideCommonType.TYPE_GUIDE_RANDOMPVP, 1);
        SysGuiderMgr.SendBattleGuiderStep();
        int steps = GameServer.Instance.GuideSteps.Count;
        SysGuiderMgr.RecordGuiderStep(GUIDER_TYPE.GUIDER_TYPE_SYSTEM, 13, 1);
        Assert.True(TestGame.RunUntil(() => GameServer.Instance.GuideSteps.Count > steps, 10));
        CSRecordGuideStepReq step = GameServer.Instance.GuideSteps[steps];
        // Checks the recorded step as the server received it: its step id and its three
        // parameters, with 13 and 1 passed through unchanged.
        Assert.Equal(new uint[] { 2, 13, 1, 112 }, new[] { step.dwStepID, step.dwPara1, step.dwPara2, step.dwPara3 });
        byte[] kept = GameServer.Instance.GuideData;
        Assert.Equal(1, kept[(int)SysGuiderMgr.SysGuideFlag.TalentSkill]);
        Assert.Equal(1, kept[SysGuiderMgr.SYS_GUIDE_DATA_LEN + 3 + (int)GuideCommonType.TYPE_GUIDE_RANDOMPVP]);

        // The next sign-in brings the progress back.
        SignInAgain();
        Assert.Equal(1, SysGuiderMgr.GetSysguiderDataByIndex((int)SysGuiderMgr.SysGuideFlag.TalentSkill));
        // A blank 70-byte block is put back and signed in, so later tests start with no guide
        // done.
        GameServer.Instance.GuideData = new byte[70];
        SignInAgain();
    }

    [Fact]
    public void EntryOpensTheGuideOverlayAndAForcedGuideEnds()
    {
        Online();
        // Starts from a blank guide block, so no guide counts as done.
        GameServer.Instance.GuideData = new byte[70];
        SignInAgain();
        string path = "moba/Prefabs/UI01/Guid/SysGuid/SysTaskGuideStep2";
        GameObject prefab = new GameObject("SysTaskGuideStep2");
        prefab.SetActive(false);
        prefab.AddComponent<SysGuider>();
        // The guide prefab is an inactive object with a SysGuider, registered under the path the
        // task guide loads from. Its interface then takes the prefab's name, SysTaskGuideStep2.
        Resources.Register(path, prefab);
        try
        {
            // No task is finished: the task screen's guide waits.
            TaskCache.taskData.wNum = 1;
            // A task at 4 of 5 leaves TASK_ENTRY without a guide, while at 5 of 5 the same entry
            // opens the task guide as a non-blocking guider.
            TaskCache.taskData.astPlayerTaskList[0].dwMaxVal = 5;
            TaskCache.taskData.astPlayerTaskList[0].dwCurrentVal = 4;
            SysGuiderMgr.Entry(UIEntryFun.TASK_ENTRY);
            Assert.Null(SysGuiderMgr.curSysguider);

            TaskCache.taskData.astPlayerTaskList[0].dwCurrentVal = 5;
            SysGuiderMgr.Entry(UIEntryFun.TASK_ENTRY);
            SysGuider guider = SysGuiderMgr.curSysguider;
            Assert.NotNull(guider);
            Assert.Same(UIManager.Instance.GetInterface("SysTaskGuideStep2"), guider.gameObject);
            Assert.Equal(SYS_GUIDER_TYPE.TYPE_SYS_TASK, guider.guiderType);
            Assert.False(SysGuiderMgr.IsBlocking);

            // A forced guide lets only its target's click through; ending it marks the first 5v5
            // step done in memory.
            guider.CurTriggerType = SYS_GUIDER_TRIGGERTYPE.TRIGGERTYPE_FORCE;
            guider.target = new GameObject("target");
            Assert.True(SysGuiderMgr.IsForceGuider);
            // While the guide is forced, TriggerEnd refuses a click on an object other than its
            // target, returning false, but lets a press through.
            Assert.False(SysGuiderMgr.TriggerEnd(new GameObject("other"), "OnClick"));
            Assert.True(SysGuiderMgr.TriggerEnd(new GameObject("other"), "OnPress"));
            SysGuiderMgr.ForceEndGuider();
            Assert.Null(SysGuiderMgr.curSysguider);
            Assert.False(guider.isRunning);
            Assert.False(SysGuiderMgr.IsForceGuider);
            Assert.Equal(1, SysGuiderMgr.GetSysguiderDataByIndex((int)SysGuiderMgr.SysGuideFlag.SysForcePK01));

            // In the 5v5 battle guide the 5v5 button awards the guide's hero once.
            Resources.Register(MobaSystemUI.UI_SignHeroPanelPrefabPath, new GameObject("HeroDetailPanel"));
            // With the 5v5 battle guide playing, PVPMobaGuider(true) returns false, opens the
            // sign-hero panel registered just before and marks GetJinLinNvShen done.
            BattleGuideMgr.Inst.PlayGuideById(BattleGuideMgr.GuideType.Pvp5v5BattleGuide);
            Assert.False(SysGuiderMgr.PVPMobaGuider(true));
            Assert.NotNull(UIManager.Instance.GetInterface(MobaSystemUI.UI_SignHeroPanel));
            Assert.Equal(1, SysGuiderMgr.GetSysguiderDataByIndex((int)SysGuiderMgr.SysGuideFlag.GetJinLinNvShen));
        }
        finally
        {
            // The finally stops the battle guide, removes both panels and their registrations, and
            // empties the task list so that later tests are unaffected.
            BattleGuideMgr.Inst.PlayGuideById(BattleGuideMgr.GuideType.None);
            UIManager.Instance.DestroyInterface(MobaSystemUI.UI_SignHeroPanel);
            Resources.Unregister(MobaSystemUI.UI_SignHeroPanelPrefabPath);
            TaskCache.taskData.wNum = 0;
            UIManager.Instance.DestroyInterface("SysTaskGuideStep2");
            Resources.Unregister(path);
            UnityEngine.Object.Destroy(prefab);
        }
    }

    // ---- Screens ----

    // A prefab tree registered under path: an inactive root, as an asset is.
    private static GameObject Prefab(string path, List<string> paths, params Type[] components)
    {
        // The object is named after the last path segment, and the tests pass that same name to
        // GetInterface.
        GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        go.SetActive(false);
        foreach (Type t in components) go.AddComponent(t);
        Resources.Register(path, go);
        // paths collects each registered path so that Unregister can remove them all in a finally
        // block.
        paths.Add(path);
        return go;
    }

    private static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    private static void Unregister(List<string> paths)
    {
        foreach (string path in paths) Resources.Unregister(path);
    }

    [Fact]
    public void HeroSkinEntryOpensMoneyAndTheSkinPanelAndBigSkinClosesOnClick()
    {
        TestGame.Start();
        List<string> paths = new List<string>();
        // The skin entry opens the money bar and the skin panel from these paths. The big-skin
        // panel gets a picture child with a collider as its bigSp.
        Prefab(MobaSystemUI.UI_MoneyPrefabPath, paths, typeof(BaseUI));
        Prefab(MobaSystemUI.UI_HeroSkinPanelPrefabPath, paths, typeof(BaseUI));
        GameObject big = Prefab(MobaSystemUI.UI_BigSkinPrefabPath, paths, typeof(BigSkinPanel));
        big.GetComponent<BigSkinPanel>().bigSp = Child(big, "pic", typeof(UITexture), typeof(BoxCollider)).GetComponent<UITexture>();
        try
        {
            UIEntryMgr.Instance.Entry(UIEntryFun.HERO_SKIN_ENTRY, 10751);
            Assert.IsType<HeroSkinEntryLogic>(UIEntryMgr.Instance.CurrentEntryLogic);
            Assert.True(UIManager.Instance.GetInterface("Money").activeSelf);
            Assert.True(UIManager.Instance.GetInterface("HeroSkinPanel").activeSelf);

            Texture2D picture = new Texture2D(4, 4);
            // The texture is passed as the panel's argument. The panel shows it and turns the
            // collider on, and a click on the picture hides the panel and turns the collider off
            // again.
            UIManager.Instance.EnableInterface("BigSkin", picture);
            BigSkinPanel panel = UIManager.Instance.GetInterface("BigSkin").GetComponent<BigSkinPanel>();
            Assert.Same(picture, panel.bigSp.mainTexture);
            Assert.True(panel.bigSp.GetComponent<BoxCollider>().enabled);
            UICamera.Notify(panel.bigSp.gameObject, "OnClick", null);
            Assert.False(panel.gameObject.activeSelf);
            Assert.False(panel.bigSp.GetComponent<BoxCollider>().enabled);

            // Exit hides the top bar and closes the skin panel for good.
            UIEntryMgr.Instance.Exit(true);
            Assert.False(UIManager.Instance.GetInterface("Money").activeSelf);
            Assert.Null(UIManager.Instance.GetInterface("HeroSkinPanel"));
        }
        finally
        {
            // Exit runs again in the finally in case an assert stopped the test early. The money
            // bar and the big skin are destroyed there, because Exit only hides the bar.
            UIEntryMgr.Instance.Exit(true);
            UIManager.Instance.DestroyInterface("Money");
            UIManager.Instance.DestroyInterface("BigSkin");
            Unregister(paths);
        }
    }

    [Fact]
    public void FightingUpCountsThePowerUpShowsTheGainAndCloses()
    {
        TestGame.Start();
        List<string> paths = new List<string>();
        // The enter and exit objects each carry a 0.2 s TweenScale child, and the gain label
        // starts hidden.
        GameObject prefab = Prefab(MobaSystemUI.UI_FightingUpPrefabPath, paths, typeof(FightingUpCtrl));
        FightingUpCtrl ctrl = prefab.GetComponent<FightingUpCtrl>();
        ctrl.label = Child(prefab, "label", typeof(UILabel)).GetComponent<UILabel>();
        ctrl.enter = Child(prefab, "enter");
        Child(ctrl.enter, "scale", typeof(TweenScale)).GetComponent<TweenScale>().duration = 0.2f;
        ctrl.exit = Child(prefab, "exit");
        Child(ctrl.exit, "scale", typeof(TweenScale)).GetComponent<TweenScale>().duration = 0.2f;
        ctrl.exitLabelFx = Child(prefab, "gain", typeof(UILabel));
        ctrl.exitLabelFx.SetActive(false);
        try
        {
            FightingUpInfo info = new FightingUpInfo { beforeVal = 1200, afterVal = 1250 };
            UIManager.Instance.EnableInterface("FightingCapacity", info);
            FightingUpCtrl shown = UIManager.Instance.GetInterface("FightingCapacity").GetComponent<FightingUpCtrl>();
            Assert.Equal("1200", shown.label.text);
            List<uint> seen = new List<uint>();
            string gain = null;
            // Each frame, until the panel is gone (at most 200 frames), the loop keeps the label's
            // value whenever it changes, and the gain text while that label is shown.
            Assert.True(TestGame.RunUntil(() =>
            {
                if (UIManager.Instance.GetInterface("FightingCapacity") == null) return true;
                if (shown.exitLabelFx.activeSelf) gain = shown.exitLabelFx.GetComponent<UILabel>().text;
                uint v = uint.Parse(shown.label.text);
                if (seen.Count == 0 || seen[seen.Count - 1] != v) seen.Add(v);
                return false;
            }, 200));
            // Counted up step by step to the new value, the gain shown before it closed.
            Assert.True(seen.Count > 3);
            Assert.Equal(1250u, seen[seen.Count - 1]);
            // seen must equal its own sorted copy, which shows the count never went down on its
            // way from 1200 to 1250.
            Assert.Equal(seen.OrderBy(v => v).ToList(), seen);
            Assert.Equal("+50", gain);

            // No gain: nothing to count, the panel goes at once.
            UIManager.Instance.EnableInterface("FightingCapacity", new FightingUpInfo { beforeVal = 900, afterVal = 900 });
            // With before and after both 900, the panel is gone within the EnableInterface call,
            // with no frame run.
            Assert.Null(UIManager.Instance.GetInterface("FightingCapacity"));
        }
        finally
        {
            UIManager.Instance.DestroyInterface("FightingCapacity");
            Unregister(paths);
        }
    }

    [Fact]
    public void RankPromotionShowsTheNewRanksNameAndIconAndCloses()
    {
        TestGame.Start();
        // The promotion control is a hidden child of a result panel, and its close button reports
        // back to that panel through parent.
        GameObject result = new GameObject("result");
        result.AddComponent<OfflineArenaResultPanelCtrl>();
        GameObject go = Child(result, "promotion");
        go.SetActive(false);
        PVPRankPromotionCtrl ctrl = go.AddComponent<PVPRankPromotionCtrl>();
        ctrl.stageTxt = Child(go, "stage", typeof(UILabel)).GetComponent<UILabel>();
        ctrl.rankIcon = Child(go, "icon", typeof(UISprite)).GetComponent<UISprite>();
        ctrl.closeBtn = Child(go, "close");
        ctrl.parent = result.GetComponent<OfflineArenaResultPanelCtrl>();
        try
        {
            // Rank 42 must show Silver and rank_silver one frame after the object is turned on.
            // The close click then hides it and sets promotionClosed on the parent.
            ctrl.Rank = 42;
            go.SetActive(true);
            TestGame.Frames(1);
            Assert.Equal("Silver", ctrl.stageTxt.text);
            Assert.Equal("rank_silver", ctrl.rankIcon.spriteName);
            UICamera.Notify(ctrl.closeBtn, "OnClick", null);
            Assert.False(go.activeSelf);
            Assert.True(ctrl.parent.promotionClosed);
        }
        finally
        {
            UnityEngine.Object.Destroy(result);
        }
    }

    /// <summary>
    /// Builds the rename panel from two parts: a name control, and a hidden player-type control
    /// with a confirm button and three choice objects. The tests expect the name part first and the
    /// type part after a rename.
    /// </summary>
    private static GameObject NewPlayerPrefab(List<string> paths)
    {
        GameObject prefab = Prefab(MobaSystemUI.UI_LoginModifyNamePanelPrefabPath, paths, typeof(NewPlayerCtrl));
        NewPlayerCtrl ctrl = prefab.GetComponent<NewPlayerCtrl>();
        ctrl.ModifyNameCtrl = Child(prefab, "name", typeof(LoginModifyNamePanelCtrl)).GetComponent<LoginModifyNamePanelCtrl>();
        GameObject type = Child(prefab, "type");
        type.SetActive(false);
        NewPlayerTypeCtrl typeCtrl = type.AddComponent<NewPlayerTypeCtrl>();
        typeCtrl.ConfirmBtn = Child(type, "confirm", typeof(UISprite), typeof(BoxCollider));
        typeCtrl.NewPlayer = Child(type, "new");
        typeCtrl.FamiliarPlayer = Child(type, "familiar");
        typeCtrl.BrilliantPlayer = Child(type, "brilliant");
        ctrl.PlayerTypeCtrl = typeCtrl;
        return prefab;
    }

    /// <summary>
    /// Opens the panel and checks that the name step shows with the background music off. It then
    /// renames and waits for the type step and for a guide step with first parameter 13. The step
    /// count is taken before the rename, so only the new record is read.
    /// </summary>
    private static NewPlayerCtrl ShowNewPlayerAndRename(string name)
    {
        UIManager.Instance.EnableInterface("LoginModifyNamePanel");
        NewPlayerCtrl ctrl = UIManager.Instance.GetInterface("LoginModifyNamePanel").GetComponent<NewPlayerCtrl>();
        Assert.True(ctrl.ModifyNameCtrl.gameObject.activeSelf);
        Assert.False(ctrl.PlayerTypeCtrl.gameObject.activeSelf);
        Assert.False(CoreEntry.bgmMgr.isPlaying);
        int steps = GameServer.Instance.GuideSteps.Count;
        NameSetMgr.SendChangeNameReq(name, 0, 1);
        Assert.True(TestGame.RunUntil(() => ctrl.PlayerTypeCtrl.gameObject.activeSelf, 10));
        Assert.False(ctrl.ModifyNameCtrl.gameObject.activeSelf);
        Assert.True(TestGame.RunUntil(() => GameServer.Instance.GuideSteps.Count > steps, 10));
        Assert.Equal(13u, GameServer.Instance.GuideSteps[steps].dwPara1);
        return ctrl;
    }

    /// <summary>
    /// Counts the recorded guide steps whose first parameter is para1; 14 marks a player-type
    /// choice here.
    /// </summary>
    private static int StepsOf(uint para1)
    {
        return GameServer.Instance.GuideSteps.FindAll(s => s.dwPara1 == para1).Count;
    }

    [Fact]
    public void NewPlayerRenamesThenPicksALevelWithConfirmGreyUntilAChoice()
    {
        Online();
        List<string> paths = new List<string>();
        NewPlayerPrefab(paths);
        try
        {
            NewPlayerCtrl ctrl = ShowNewPlayerAndRename("Newbie");
            NewPlayerTypeCtrl type = ctrl.PlayerTypeCtrl;
            // Until a level is chosen, the confirm button is grey and its collider off.
            Assert.True(type.ConfirmBtn.GetComponent<UISprite>().Gray);
            Assert.False(type.ConfirmBtn.GetComponent<Collider>().enabled);

            UICamera.Notify(type.FamiliarPlayer, "OnClick", null);
            Assert.False(type.ConfirmBtn.GetComponent<UISprite>().Gray);
            Assert.True(type.ConfirmBtn.GetComponent<Collider>().enabled);
            bool loginGoesOn = false;
            Callback<bool> onLogin = ok => loginGoesOn = ok;
            Messenger.AddListener("UIEvent_Login_loginMsg", onLogin);
            int picks = StepsOf(14);
            // Confirming raises UIEvent_Login_loginMsg with true, stores FamiliarPlayer and closes
            // the panel. It also records a guide step with first parameter 14 and second parameter
            // 2.
            UICamera.Notify(type.ConfirmBtn, "OnClick", null);
            Messenger.RemoveListener("UIEvent_Login_loginMsg", onLogin);
            Assert.True(loginGoesOn);
            Assert.Equal(NewPlayerType.FamiliarPlayer, BattleGuideMgr.Inst.curPlayerType);
            Assert.Null(UIManager.Instance.GetInterface("LoginModifyNamePanel"));
            Assert.True(TestGame.RunUntil(() => StepsOf(14) > picks, 10));
            Assert.Equal(2u, GameServer.Instance.GuideSteps.FindLast(s => s.dwPara1 == 14).dwPara2);
        }
        finally
        {
            UIManager.Instance.DestroyInterface("LoginModifyNamePanel");
            Unregister(paths);
        }
    }

    [Fact]
    public void NewPlayerTypeConfirmsTheNewPlayerByItselfAfter25Seconds()
    {
        Online();
        List<string> paths = new List<string>();
        NewPlayerPrefab(paths);
        // The type is set to BrilliantPlayer first, so the timeout's change to NewPlayer can be
        // seen.
        BattleGuideMgr.Inst.curPlayerType = NewPlayerType.BrilliantPlayer;
        try
        {
            ShowNewPlayerAndRename("Waiter");
            TestGame.Frames(24 * 30);
            // After 24 s of frames the panel is still open, and within two more seconds it closes,
            // so the choice made by itself falls between 24 and 26 s.
            Assert.NotNull(UIManager.Instance.GetInterface("LoginModifyNamePanel"));
            Assert.True(TestGame.RunUntil(() => UIManager.Instance.GetInterface("LoginModifyNamePanel") == null, 2 * 30));
            Assert.Equal(NewPlayerType.NewPlayer, BattleGuideMgr.Inst.curPlayerType);
            Assert.True(TestGame.RunUntil(() => GameServer.Instance.GuideSteps.Count > 0 && GameServer.Instance.GuideSteps[GameServer.Instance.GuideSteps.Count - 1].dwPara1 == 14, 10));
            // The timed confirm records step 14 with 1 as its second value, where the familiar
            // pick gave 2.
            Assert.Equal(1u, GameServer.Instance.GuideSteps[GameServer.Instance.GuideSteps.Count - 1].dwPara2);
        }
        finally
        {
            UIManager.Instance.DestroyInterface("LoginModifyNamePanel");
            Unregister(paths);
        }
    }

    /// <summary>
    /// Creates count labels under parent, named name0, name1 and so on, for the skill panel's rows.
    /// </summary>
    private static UILabel[] Labels(GameObject parent, string name, int count)
    {
        UILabel[] labels = new UILabel[count];
        for (int i = 0; i < count; i++) labels[i] = Child(parent, name + i, typeof(UILabel)).GetComponent<UILabel>();
        return labels;
    }

    [Fact]
    public void PVPSkillShowsTheSkillsTipWhilePressed()
    {
        TestGame.Start();
        GameObject go = new GameObject("skills");
        go.SetActive(false);
        PVPSkillCtrl ctrl = go.AddComponent<PVPSkillCtrl>();
        // Two skill slots and an info panel with its labels: six level labels, five effect names
        // and six values for each of the five effect rows.
        for (int i = 0; i < 2; i++) ctrl.skillList.Add(Child(go, "slot" + i, typeof(SelectHeroSkillItemCtrl)).GetComponent<SelectHeroSkillItemCtrl>());
        ctrl.infoPanel = Child(go, "info");
        ctrl.skillName = Child(ctrl.infoPanel, "name", typeof(UILabel)).GetComponent<UILabel>();
        ctrl.skillDec = Child(ctrl.infoPanel, "dec", typeof(UILabel)).GetComponent<UILabel>();
        ctrl.skillCoolTime = Child(ctrl.infoPanel, "cool", typeof(UILabel)).GetComponent<UILabel>();
        ctrl.xiaohao = Child(ctrl.infoPanel, "cost", typeof(UILabel)).GetComponent<UILabel>();
        ctrl.level = Labels(ctrl.infoPanel, "level", 6);
        ctrl.effName = Labels(ctrl.infoPanel, "eff", 5);
        ctrl.effective1 = Labels(ctrl.infoPanel, "a", 6);
        ctrl.effective2 = Labels(ctrl.infoPanel, "b", 6);
        ctrl.effective3 = Labels(ctrl.infoPanel, "c", 6);
        ctrl.effective4 = Labels(ctrl.infoPanel, "d", 6);
        ctrl.effective5 = Labels(ctrl.infoPanel, "e", 6);
        go.SetActive(true);
        try
        {
            // For hero 105 only the second slot gets a skill, 10500, with index 2, and the first
            // slot stays without data. The info panel starts hidden.
            ctrl.UpdateTip(new MBHeroData { heroID = 105 });
            Assert.False(ctrl.infoPanel.activeSelf);
            SelectHeroSkillItemCtrl fire = ctrl.skillList[1];
            Assert.Equal(10500, fire.skillData.iSkillId);
            Assert.Equal(2, fire.index);
            Assert.Null(ctrl.skillList[0].skillData);

            // Pressing a slot shows the info panel, and releasing it hides the panel again.
            UICamera.Notify(fire.gameObject, "OnPress", true);
            Assert.True(ctrl.infoPanel.activeSelf);
            Assert.Equal("Fire Ball", ctrl.skillName.text);
            Assert.Equal("Deals [00BAFF]100[-]+AP damage.\n\nBurns.\n\n", ctrl.skillDec.text);
            // One row per phase with a value per level, then the cooldowns, which differ.
            Assert.Equal("Damage", ctrl.effName[0].text);
            Assert.Equal(new[] { "100", "150", "200" }, ctrl.effective1.Take(3).Select(l => l.text).ToArray());
            // Unused cells are hidden: the fourth value of the first row, and the third effect
            // name, since only two rows are filled.
            Assert.False(ctrl.effective1[3].gameObject.activeSelf);
            Assert.Equal(new[] { "8", "7", "6" }, ctrl.effective2.Take(3).Select(l => l.text).ToArray());
            Assert.False(ctrl.effName[2].gameObject.activeSelf);
            Assert.EndsWith("8s\n", ctrl.skillCoolTime.text);
            Assert.EndsWith("50 MP\n", ctrl.xiaohao.text);
            UICamera.Notify(fire.gameObject, "OnPress", false);
            Assert.False(ctrl.infoPanel.activeSelf);

            // The empty slot shows the placeholder.
            UICamera.Notify(ctrl.skillList[0].gameObject, "OnPress", true);
            Assert.Equal(string.Empty, ctrl.skillName.text);
            Assert.Equal(Localization.Get("Text_PVPSkillCtrl_4"), ctrl.skillDec.text);
        }
        finally
        {
            UnityEngine.Object.Destroy(go);
        }
    }

    [Fact]
    public void BorderItemShowsItsOwnedStateAndSendsTheNewMarkOnce()
    {
        Online();
        GameObject go = new GameObject("border");
        go.SetActive(false);
        PlayerBorderItemCtrl item = go.AddComponent<PlayerBorderItemCtrl>();
        item.border = Child(go, "sprite", typeof(UISprite)).GetComponent<UISprite>();
        item.useObj = Child(go, "use");
        item.newTxt = Child(item.useObj, "new", typeof(UILabel)).GetComponent<UILabel>();
        item.ownTxt = Child(go, "own", typeof(UILabel)).GetComponent<UILabel>();
        go.SetActive(true);
        try
        {
            // A locked, new border with id 7 and logo type 2 shows as not owned with its icon.
            // UpdateItem(null) then keeps the earlier data.
            item.UpdateItem(new HeadBoderDec { wID = 7, szIcon = "touxk07", isLock = 1, isNew = 1, bLogoFrameType = 2 });
            Assert.Equal(Localization.Get("未拥有"), item.ownTxt.text);
            Assert.Equal("touxk07", item.border.spriteName);
            item.UpdateItem(null);
            Assert.Equal(7, item.itemData.wID);

            // Not in use but new: the mark shows, and the server hears of it once.
            int sent = GameServer.Instance.LogoChanges.Count;
            // Calling SetUse(false) twice still sends only one logo change: bType 3, item id 7,
            // item type 2 and flag 0.
            item.SetUse(false);
            item.SetUse(false);
            Assert.True(item.useObj.activeSelf);
            Assert.Equal("new", item.newTxt.text);
            TestGame.Frames(3);
            Assert.Equal(sent + 1, GameServer.Instance.LogoChanges.Count);
            CSChangeLogoReq req = GameServer.Instance.LogoChanges[sent];
            Assert.Equal(new[] { 3, 7, 2, 0 }, new[] { (int)req.bType, req.stItem.wID, req.stItem.bType, req.stItem.bFlag });

            // Picking it clears the new mark; then it shows only while in use.
            int picked = 0;
            Callback<int> onPick = id => picked = id;
            Messenger.AddListener("UI_PlayerBorderSelect", onPick);
            // The click raises UI_PlayerBorderSelect with id 7 and clears the new mark. After that
            // the use mark shows only while in use, and once the border is owned the in-use text
            // is Text_PlayerBorderItemCtrl_1.
            UICamera.Notify(go, "OnClick", null);
            Messenger.RemoveListener("UI_PlayerBorderSelect", onPick);
            Assert.Equal(7, picked);
            item.SetUse(false);
            Assert.False(item.useObj.activeSelf);
            item.UpdateItem(new HeadBoderDec { wID = 7, szIcon = "touxk07", isLock = 0 });
            Assert.Equal(Localization.Get("已拥有"), item.ownTxt.text);
            item.SetUse(true);
            Assert.True(item.useObj.activeSelf);
            Assert.Equal(Localization.Get("Text_PlayerBorderItemCtrl_1"), item.newTxt.text);
        }
        finally
        {
            UnityEngine.Object.Destroy(go);
        }
    }

    [Fact]
    public void HeroSkinAttributeShowsTheSkinsNamePortraitAndBonusStats()
    {
        TestGame.Start();
        GameObject go = new GameObject("skinAttr");
        HeroSkinAttribute attr = go.AddComponent<HeroSkinAttribute>();
        attr.skinName = Child(go, "name", typeof(UILabel)).GetComponent<UILabel>();
        attr.heroIcon = Child(go, "icon", typeof(UITexture)).GetComponent<UITexture>();
        // The container receives one label line per non-zero bonus of the skin. The hidden
        // prefabOb and the group object are the other parts UpdateView fills or toggles.
        attr.attrbContainer = Child(go, "grid", typeof(UIGrid));
        attr.attribGroup = Child(go, "group");
        attr.prefabOb = Child(go, "line", typeof(UILabel));
        attr.prefabOb.SetActive(false);
        Texture2D picture = new Texture2D(2, 2);
        // The portrait is registered at the skin's texture path. It arrives over frames, hence the
        // RunUntil before the Same check.
        Resources.Register("Texture/Skin/Skin_10501", picture);
        try
        {
            // Hero 105 and skin 10501 are read from the game data tables.
            MobaResDBMeta.HeroDescCompress hero = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.HeroDescCompress>(105);
            MobaResDBMeta.HeroSkinDesc skin = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.HeroSkinDesc>(10501);
            attr.UpdateView(hero, skin);
            Assert.Equal("Flame", attr.skinName.text);
            Assert.True(attr.attribGroup.activeSelf);
            // The zero bonus is left out.
            List<string> lines = new List<string>();
            foreach (Transform t in attr.attrbContainer.transform) lines.Add(t.GetComponent<UILabel>().text);
            Assert.Equal(new[] { "Attack+30", "Armor+12" }, lines.ToArray());
            Assert.True(TestGame.RunUntil(() => attr.heroIcon.mainTexture != null, 10));
            Assert.Same(picture, attr.heroIcon.mainTexture);

            // Shown again, the old lines go first.
            attr.UpdateView(hero, skin);
            // A second UpdateView must leave two lines, not four.
            Assert.Equal(2, attr.attrbContainer.transform.childCount);
            // A skin with no bonus hides the list.
            skin.astSkinAttr = new MobaResDBMeta.AttrValueOne[0];
            attr.UpdateView(hero, skin);
            Assert.False(attr.attrbContainer.activeSelf);
            Assert.False(attr.attribGroup.activeSelf);
        }
        finally
        {
            Resources.Unregister("Texture/Skin/Skin_10501");
            UnityEngine.Object.Destroy(go);
        }
    }

    // ---- Event report ----

    [Fact]
    public void EventReportTimesInitLoginAndLoadingAndSendsOnlyTheBattleReports()
    {
        Online();
        // At thirty frames a second, 45 frames read 1.5 s, and 15 more read 2.0 s from the same
        // start. A timer that was never started reads 0.
        EventReport.StartTimer("Service_Login_InLobby");
        TestGame.Frames(45);
        Assert.InRange(EventReport.EndTimer("Service_Login_InLobby"), 1.49f, 1.51f);
        TestGame.Frames(15);
        // The start stays: a later read measures from it too.
        Assert.InRange(EventReport.EndTimer("Service_Login_InLobby"), 1.99f, 2.01f);
        Assert.Equal(0f, EventReport.EndTimer("Service_Never_Started"));

        Battle before = BattleDriver.Instance.CurrentBattle;
        Battle battle = new Battle();
        BattleDriver.Instance.CurrentBattle = battle;
        try
        {
            // The loading wait is kept on the current battle's report system, and 30 frames give
            // 1.0 s. The earlier battle is put back afterwards.
            EventReport.StartReportWailtLoading();
            TestGame.Frames(30);
            EventReport.ReportWailtLoading();
            Assert.InRange(battle.GetBattleEventReportSystem().waitLoadingTime, 0.99f, 1.01f);
        }
        finally
        {
            BattleDriver.Instance.CurrentBattle = before;
        }

        // Reports are counted from here on, so reports from earlier tests are left out.
        int reports = GameServer.Instance.TlogReports.Count;
        // Clearing m_bGameInitSend lets the game-init report run, and ReportGameInit sets it back
        // to true.
        EventReport.m_bGameInitSend = false;
        EventReport.StartReportGameInit();
        EventReport.ReportGameInit();
        Assert.True(EventReport.m_bGameInitSend);
        // Of the calls that follow, exactly three reports reach the server, with bType 1, 2 and 0
        // in that order. The first carries 1 as its third parameter, the second the four FPS
        // values from its third parameter on, and the third the 5v5 play type first.
        EventReport.ReportLoginsvr(LOGINSTATUS.LoginSuccess, 0);
        EventReport.ReportEnterGame(MobaResDBMeta.MainlandPlayType.Type_PKMode_5V5_Formal);
        Dictionary<string, string> summary = new Dictionary<string, string> { { "Avg_FPS", "30" }, { "Max_FPS", "60" }, { "Min_FPS", "20" }, { "Abnormal_FPS", "2" }, { "BattleSvr_Reconnect", "1" }, { "OpenID", "mine" } };
        EventReport.ReportEvent("Service_PVPBattle_Summary", summary, false);
        // The defaults fill in what the caller left out, and keep what it set.
        Assert.Equal("mine", summary["OpenID"]);
        Assert.True(summary.ContainsKey("WorldID") && summary.ContainsKey("g_version"));
        EventReport.ReportEvent("Service_ConjurePatterns", new Dictionary<string, string> { { "GameType", "Type_PKMode_5V5_Formal" }, { "ConjurePattern", "Normal" }, { "TargetPattern", "Normal" } }, false);
        TestGame.Frames(3);
        List<CSClientTlogDataReq> sent = GameServer.Instance.TlogReports.GetRange(reports, GameServer.Instance.TlogReports.Count - reports);
        Assert.Equal(new[] { 1, 2, 0 }, sent.Select(r => (int)r.bType).ToArray());
        Assert.Equal(1, sent[0].ParamList[2]);
        Assert.Equal(new[] { 30, 60, 20, 2 }, sent[1].ParamList.Skip(2).Take(4).ToArray());
        Assert.Equal((int)MobaResDBMeta.MainlandPlayType.Type_PKMode_5V5_Formal, sent[2].ParamList[0]);
    }

    // ---- Player head ----

    private static PlayerHeadCtrl Head(GameObject go)
    {
        // Adds a PlayerHeadCtrl to go, with its border, icon, name, level and rank widgets as
        // children.
        PlayerHeadCtrl head = go.AddComponent<PlayerHeadCtrl>();
        head.border = Child(go, "border", typeof(UISprite)).GetComponent<UISprite>();
        head.playerIcon = Child(go, "icon", typeof(UITexture)).GetComponent<UITexture>();
        head.nameTxt = Child(go, "name", typeof(UILabel)).GetComponent<UILabel>();
        head.LVTxt = Child(go, "lv", typeof(UILabel)).GetComponent<UILabel>();
        head.rankSprite = Child(go, "rank", typeof(UISprite)).GetComponent<UISprite>();
        head.rankTxt = Child(go, "rankName", typeof(UILabel)).GetComponent<UILabel>();
        return head;
    }

    [Fact]
    public void PlayerHeadShowsPortraitFrameNameLevelAndRank()
    {
        TestGame.Start();
        GameObject go = new GameObject("head");
        PlayerHeadCtrl head = Head(go);
        Texture2D portrait = new Texture2D(2, 2);
        // The portrait for logo item 5002 of the game-image head type is loaded from
        // Texture/Head/H_5002, registered here.
        Resources.Register("Texture/Head/H_5002", portrait);
        try
        {
            CSSimRole role = new CSSimRole();
            role.ullRoleID = 4242;
            role.stSimBaseInfo.szName = Encoding.UTF8.GetBytes("Rival");
            role.stSimBaseInfo.wLevel = 12;
            role.stSimBaseInfo.stLogoID.dwItemID = 5002;
            role.stSimBaseInfo.stLogoID.bType = (byte)ERoleHeadType.ROLE_HEAD_GAME_IMG;
            role.stSimEx.stPvpSimpleInfo.stPersonalRankInfo.iRankExp = 600;
            head.UpdatePlayerHeadByCSSimRole(role);
            Assert.Equal(4242ul, head.RoleID);
            Assert.Equal("Rival", head.nameTxt.text);
            Assert.Equal("12", head.LVTxt.text);
            // 600 rank experience is the second rank: its name, icon and frame.
            Assert.Equal("白银", head.rankTxt.text);
            Assert.Equal("rank_2", head.rankSprite.spriteName);
            Assert.Equal("touxk_rank2", head.border.spriteName);
            Assert.True(TestGame.RunUntil(() => head.playerIcon.mainTexture == portrait, 10));

            // The network portrait comes from the account's picture URL.
            using (PictureServer server = new PictureServer())
            {
                Texture shown = null;
                head.OnSetHeadTexture = t => shown = t;
                // A new random file name gives a URL that no earlier test has requested. Switching
                // the logo id to the network portrait id makes the head use the picture URL.
                role.stSimSnsInfo.szPicture = Encoding.UTF8.GetBytes(server.Root + "head/" + Guid.NewGuid().ToString("N") + ".png");
                role.stSimBaseInfo.stLogoID.dwItemID = RoleHeadAndBorderMgr.NETWORK_PORTRAIT_ID;
                head.UpdatePlayerHeadByCSSimRole(role);
                // The picture comes over HTTP on a background task, so the wait is in real time.
                // OnSetHeadTexture reports the texture once it is set on the icon.
                Assert.True(TestGame.WaitReal(() => shown != null));
                Assert.Same(shown, head.playerIcon.mainTexture);
                Assert.NotSame(portrait, shown);
            }
        }
        finally
        {
            Resources.Unregister("Texture/Head/H_5002");
            UnityEngine.Object.Destroy(go);
        }
    }

    [Fact]
    public void PortraitItemShowsItsPictureAndSendsTheChangeOnce()
    {
        Online();
        GameObject go = new GameObject("portrait");
        go.SetActive(false);
        PlayerPortraitItemCtrl item = go.AddComponent<PlayerPortraitItemCtrl>();
        item.icon = Child(go, "icon", typeof(UITexture)).GetComponent<UITexture>();
        go.SetActive(true);
        Texture2D portrait = new Texture2D(2, 2);
        Resources.Register("Texture/Head/H_5001", portrait);
        try
        {
            // Item 5001 of icon type 1 loads the portrait registered at H_5001.
            item.UpdateItem(new HeadIconDec { itemID = 5001, iconType = 1 });
            Assert.True(TestGame.RunUntil(() => item.icon.mainTexture == portrait, 10));
            using (PictureServer server = new PictureServer())
            {
                // A picture that is not there leaves the icon as it was.
                item.UpdateItem(new HeadIconDec { itemID = RoleHeadAndBorderMgr.NETWORK_PORTRAIT_ID, url = server.Root + "none.jpg" });
                // Frames, a 200 ms real pause and more frames give the request for the missing
                // .jpg time to finish. The server answers that request with 404, and the icon must
                // not change.
                TestGame.Frames(5);
                System.Threading.Thread.Sleep(200);
                TestGame.Frames(5);
                Assert.Same(portrait, item.icon.mainTexture);
                item.UpdateItem(new HeadIconDec { itemID = RoleHeadAndBorderMgr.NETWORK_PORTRAIT_ID, url = server.Root + Guid.NewGuid().ToString("N") + ".png" });
                Assert.True(TestGame.WaitReal(() => item.icon.mainTexture != portrait));
            }

            int sent = GameServer.Instance.LogoChanges.Count;
            // Across these three SetUse calls exactly one change is sent, with bType 1 and the
            // network portrait id.
            item.SetUse(true);
            item.SetUse(false);
            item.SetUse(false);
            TestGame.Frames(3);
            Assert.Equal(sent + 1, GameServer.Instance.LogoChanges.Count);
            CSChangeLogoReq req = GameServer.Instance.LogoChanges[sent];
            Assert.Equal(1, req.bType);
            Assert.Equal(RoleHeadAndBorderMgr.NETWORK_PORTRAIT_ID, req.stItem.dwItemID);

            uint picked = 0;
            Callback<uint> onPick = id => picked = id;
            Messenger.AddListener("UI_PlayerPortraitSelect", onPick);
            // A click raises UI_PlayerPortraitSelect with the item's id, here the network portrait
            // id.
            UICamera.Notify(go, "OnClick", null);
            Messenger.RemoveListener("UI_PlayerPortraitSelect", onPick);
            Assert.Equal(RoleHeadAndBorderMgr.NETWORK_PORTRAIT_ID, picked);
        }
        finally
        {
            Resources.Unregister("Texture/Head/H_5001");
            UnityEngine.Object.Destroy(go);
        }
    }

    // ---- Match result ----

    [Fact]
    public void ChallengeAwardShowsWinOrLossMoneyExpAndHonour()
    {
        Online();
        GameObject go = new GameObject("award");
        go.SetActive(false);
        ChallengeWCGAwardPanelCtrl panel = go.AddComponent<ChallengeWCGAwardPanelCtrl>();
        panel.leftBtn = Child(go, "leave");
        panel.m_win = Child(go, "win");
        panel.m_lose = Child(go, "lose");
        panel.m_expPrecent = Child(go, "exp", typeof(UISlider)).GetComponent<UISlider>();
        panel.m_userName = Child(go, "name", typeof(UILabel)).GetComponent<UILabel>();
        panel.m_playType = Child(go, "type", typeof(UILabel)).GetComponent<UILabel>();
        panel.m_mapName = Child(go, "map", typeof(UILabel)).GetComponent<UILabel>();
        panel.m_currentExp = Child(go, "curExp", typeof(UILabel)).GetComponent<UILabel>();
        panel.m_addTotalMoney = Child(go, "money", typeof(UILabel)).GetComponent<UILabel>();
        panel.m_alreadyPassLabel = Child(go, "passed", typeof(UILabel)).GetComponent<UILabel>();
        panel.HornorLb = Child(go, "honor", typeof(UILabel)).GetComponent<UILabel>();
        // The team and the achievement info are saved so the finally can put them back. The
        // finally also clears the result statics and signs in at level 1 again.
        BattleTeamType team = CoreEntry.gameContext.battleTeamType;
        PvpAchievementInfoCS achievement = RoleInfoCache.PvpAchievementInfo;
        try
        {
            // The level and exp come with the sign-in; the level's row gives the exp it needs.
            GameServer.Instance.RoleBase = new CSRoleBase { wLevel = 12, ullExp = 300 };
            SignInAgain();
            CoreEntry.gameContext.battleTeamType = BattleTeamType.TeamType_Blue;
            RoleInfoCache.PvpAchievementInfo = new PvpAchievementInfoCS { iRankExp = 600 };
            BattleServerLogicCtrl.PVPResult = new BattleResult { ResultType = BattleResultType.BlueWin };
            // A blue win in 5v5 formal play on map 20002, with 120 money and 150 honour. The panel
            // shows the win, +120, 5v5, Canyon and the honour text, and stores the honour in the
            // achievement info.
            BattleServerLogicCtrl.finishPvpBattleRes = new CSFinishPvpBattleRes { bPlayType = (byte)MobaResDBMeta.MainlandPlayType.Type_PKMode_5V5_Formal, iAddMoney = 120, wMainlandID = 20002 };
            BattleServerLogicCtrl.finishPvpBattleRes.stAchievementInfo.dwHonor = 150;
            panel.OnShow();
            Assert.True(panel.m_win.activeSelf);
            Assert.False(panel.m_lose.activeSelf);
            Assert.Equal("+120", panel.m_addTotalMoney.text);
            Assert.Equal("5v5", panel.m_playType.text);
            Assert.Equal("Canyon", panel.m_mapName.text);
            // Level 12's row needs 1000 exp, so 300 exp shows as 300/1000 and the slider as 300 /
            // 1000 = 0.3.
            Assert.Equal("300/1000", panel.m_currentExp.text);
            Assert.Equal(0.3f, panel.m_expPrecent.value, 3);
            Assert.Equal("Brave:150(good)", panel.HornorLb.text);
            Assert.Equal(150u, RoleInfoCache.PvpAchievementInfo.dwHonor);
            Assert.False(panel.m_alreadyPassLabel.gameObject.activeSelf);

            // A win that paid nothing says so; the other side's win is a loss.
            BattleServerLogicCtrl.finishPvpBattleRes.iAddMoney = 0;
            panel.OnShow();
            Assert.True(panel.m_alreadyPassLabel.gameObject.activeSelf);
            BattleServerLogicCtrl.PVPResult.ResultType = BattleResultType.RedWin;
            panel.OnShow();
            Assert.False(panel.m_win.activeSelf);
            Assert.True(panel.m_lose.activeSelf);
            Assert.False(panel.m_alreadyPassLabel.gameObject.activeSelf);

            // Leaving closes the result screen and goes back to the main menu.
            Resources.Register(MobaSystemUI.UI_ResultFrameGameServerChallengePath, go);
            // The award object itself is registered as the result-frame prefab, so EnableInterface
            // can open it. A click on leave then closes it and changes the scene to the main menu.
            UIManager.Instance.EnableInterface(MobaSystemUI.UI_ResultFrameGameServerChallenge);
            Assert.NotNull(UIManager.Instance.GetInterface(MobaSystemUI.UI_ResultFrameGameServerChallenge));
            UICamera.Notify(panel.leftBtn, "OnClick", null);
            Assert.Null(UIManager.Instance.GetInterface(MobaSystemUI.UI_ResultFrameGameServerChallenge));
            Assert.Equal(SceneType.Mainmenu, CoreEntry.transActionMgr.currentSceneType);
        }
        finally
        {
            CoreEntry.gameContext.battleTeamType = team;
            RoleInfoCache.PvpAchievementInfo = achievement;
            BattleServerLogicCtrl.PVPResult = null;
            BattleServerLogicCtrl.finishPvpBattleRes = null;
            Resources.Unregister(MobaSystemUI.UI_ResultFrameGameServerChallengePath);
            UnityEngine.Object.Destroy(go);
            GameServer.Instance.RoleBase = new CSRoleBase { wLevel = 1 };
            SignInAgain();
        }
    }
}
