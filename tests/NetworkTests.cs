using System;
using System.Collections;
using System.IO;
using System.Reflection;
using JALBEREN;
using Moba;
using MOBAProtocol;
using UnityEngine;
using Xunit;

// The game-server messages, from the program's start: battle sync, reconnect, error codes, server
// directory, heartbeat and the response cache.
public class NetworkTests
{
    private static ServerErrorCodeProcess ErrorProcess
    {
        get { return TestGame.Root.GetComponent<ServerErrorCodeProcess>(); }
    }

    private static void Online()
    {
        TestGame.Online();
    }

    // Enters an async arena match: the battle link connects and the match start comes back.
    private static void EnterMatch()
    {
        Online();
        BattleDriver.Instance.CurrentBattle = null;
        ActorContainerImp.Destroy();
        CoreEntry.gameContext.pvpLoginLogic.RoomStep = RoomStepType.ROOMSTEP_NONE;
        TestGame.EnterArenaMatch();
    }

    [Fact]
    public void BattleServerNoticesReachTheirHandlers()
    {
        TestGame.Frames(100);
        GameServer.Instance.ClockOffsetMs = 5000 * 1000L;
        try
        {
            EnterMatch();
            Assert.Equal(RoomStepType.ROOM_STEP_BATTLING, CoreEntry.gameContext.pvpLoginLogic.RoomStep);
            Assert.InRange((long)ServerTime.CurrentTime - (long)(GameServer.Instance.NowMs / 1000), -1, 1);

            int[] ping = null;
            Callback<DateTime, int, int> onPing = (t, ms, seq) => ping = new[] { seq };
            Messenger.AddListener("UIEvent_PING_RESPONSE", onPing);
            NetSyncMessage.Inst.BattleSVRPingRequest(77, 0);
            Assert.True(TestGame.RunUntil(() => ping != null, 5));
            Messenger.RemoveListener("UIEvent_PING_RESPONSE", onPing);
            Assert.Equal(77, ping[0]);

            CSBattleCmdSignal chat = null;
            Callback<CSBattleCmdSignal> onChat = s => chat = s;
            Messenger.AddListener("UI_FASTCHAT_RECEIVE_NEW", onChat);
            NetSyncMessage.Inst.BattleSVRBattleSignalReqByActor(3, 150, 10, 20);
            Assert.True(TestGame.RunUntil(() => chat != null, 5));
            Messenger.RemoveListener("UI_FASTCHAT_RECEIVE_NEW", onChat);
            Assert.Equal(new[] { 150, 10, 20 }, new[] { chat.iSignalType, chat.X, chat.Y });
        }
        finally
        {
            GameServer.Instance.ClockOffsetMs = 0;
            ServerTime.FixTime((ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        }
    }

    [Fact]
    public void NoticesBeforeTheBattleIsReadyWaitForIt()
    {
        EnterMatch();
        int mapSignals = 0;
        Callback<int, int, int> onMapSignal = (type, x, y) => mapSignals++;
        Messenger.AddListener("AddMapSignalPoint", onMapSignal);
        try
        {
            // Fast-chat types 101..199 go out at once; 100 and 200 are map signals and wait.
            int chats = 0;
            Callback<CSBattleCmdSignal> onChat = s => chats++;
            Messenger.AddListener("UI_FASTCHAT_RECEIVE_NEW", onChat);
            foreach (int type in new[] { 100, 101, 199, 200, 300 })
            {
                NetSyncMessage.Inst.BattleSVRBattleSignalReqByActor(3, type, 1, 2);
            }
            TestGame.Frames(5);
            Messenger.RemoveListener("UI_FASTCHAT_RECEIVE_NEW", onChat);
            Assert.Equal(2, chats);
            Assert.Equal(0, mapSignals);

            // The match start and the signal wait for the actors as well as the battle.
            Battle battle = new Battle();
            BattleDriver.Instance.CurrentBattle = battle;
            TestGame.Frames(2);
            Assert.Equal(0, mapSignals);
            Assert.False(battle.isStarted);

            ActorContainerImp.Create();
            TestGame.Frames(2);
            Assert.Equal(1, mapSignals);
            Assert.True(battle.isStarted);
        }
        finally
        {
            Messenger.RemoveListener("AddMapSignalPoint", onMapSignal);
            BattleDriver.Instance.CurrentBattle = null;
            ActorContainerImp.Destroy();
        }
    }

    [Fact]
    public void ReconnectSucceedsWhenTheServerAnswers()
    {
        Online();
        int success = 0;
        Callback<int> onSuccess = flag => success++;
        Messenger.AddListener(ReConnectProcess.MsgReConnectSuccess, onSuccess);
        try
        {
            GameServer.Instance.Online = false;
            TestGame.Frames(60);
            Assert.NotEqual(NETSTATE.ns_Connected, CoreEntry.NetConnect.GetNetWorkStatus());
            Assert.Equal(0, success);
            GameServer.Instance.Online = true;
            Assert.True(TestGame.RunUntil(() => success == 1, 60));
        }
        finally
        {
            Messenger.RemoveListener(ReConnectProcess.MsgReConnectSuccess, onSuccess);
        }
    }

    [Fact]
    public void ReconnectAsksThePlayerAfterThreeGrowingTries()
    {
        Online();
        int success = 0;
        Callback<int> onSuccess = flag => success++;
        Messenger.AddListener(ReConnectProcess.MsgReConnectSuccess, onSuccess);
        try
        {
            GameServer.Instance.Online = false;
            // Tries wait 7, 14 and 21 seconds: no prompt before 42 s.
            TestGame.Frames(41 * 30);
            Assert.False(MessageBox.IsShowing);
            TestGame.Frames(2 * 30);
            Assert.Equal(CoreEntry.dataMgr.GetString(11096), MessageBox.CurrentText);

            // Confirming starts three fresh tries.
            GameServer.Instance.Online = true;
            MessageBox.Press(true);
            Assert.True(TestGame.RunUntil(() => success == 1, 60));
        }
        finally
        {
            Messenger.RemoveListener(ReConnectProcess.MsgReConnectSuccess, onSuccess);
            GameServer.Instance.Online = true;
        }
    }

    [Fact]
    public void ServerErrorCodesShowTheirTipOrDialog()
    {
        Online();
        Assert.True(ErrorProcess.DoServerErrorCode(ErrCodeDefine.Err_GameImp_NotEnough_Money, CSMsgID.CS_MSG_BUY_REQ, 0));
        Assert.Equal(CoreEntry.dataMgr.GetString(11318), TipsMgr.CurrentSysTips);

        Assert.True(ErrorProcess.DoServerErrorCode(ErrCodeDefine.Err_Loss_Not_Enough, CSMsgID.CS_MSG_BUY_REQ, 0));
        Assert.Equal(CoreEntry.dataMgr.GetString(11325), MessageBox.CurrentText);
        MessageBox.Press(true);

        // A code with no case of its own shows nothing and is not handled.
        TipsMgr.CurrentSysTips = null;
        Assert.False(ErrorProcess.DoServerErrorCode(ErrCodeDefine.MOBAErrCode_AccountNotFound, CSMsgID.CS_MSG_BUY_REQ, 0));
        Assert.Null(TipsMgr.CurrentSysTips);
        Assert.False(MessageBox.IsShowing);
    }

    [Fact]
    public void ErrorCodeCasesDependOnTheMessage()
    {
        Online();
        // A guild tip is shown but not counted as handled.
        Assert.False(ErrorProcess.DoServerErrorCode(ErrCodeDefine.Err_Team_GuildJoin_AlreayInOtherGuild, CSMsgID.CS_MSG_BUY_REQ, 0));
        Assert.Equal("已经加入其他公会", TipsMgr.CurrentSysTips);

        // Time-outs are quiet for bet and assist replies.
        TipsMgr.CurrentSysTips = null;
        Assert.False(ErrorProcess.DoServerErrorCode(ErrCodeDefine.Err_SelectHeroTimeOut, CSMsgID.CS_MSG_BET_RAISE_RESP, 0));
        Assert.Null(TipsMgr.CurrentSysTips);
        Assert.True(ErrorProcess.DoServerErrorCode(ErrCodeDefine.Err_SelectHeroTimeOut, CSMsgID.CS_MSG_BUY_REQ, 0));
        Assert.Equal(CoreEntry.dataMgr.GetString(11326) + ErrCodeDefine.Err_SelectHeroTimeOut, TipsMgr.CurrentSysTips);

        // The seat dialog is only for a relation request.
        Assert.False(ErrorProcess.DoServerErrorCode(ErrCodeDefine.Err_RoomMode_Not_Enough_Seat, CSMsgID.CS_MSG_BUY_REQ, 0));
        Assert.False(MessageBox.IsShowing);
        ErrorProcess.DoServerErrorCode(ErrCodeDefine.Err_RoomMode_Not_Enough_Seat, CSMsgID.CSMsgID_Relation, (int)RELATION_MESSAGE_ID.RELATION_MESSAGE_ID_REQ);
        Assert.Equal(CoreEntry.dataMgr.GetString(11328), MessageBox.CurrentText);
        MessageBox.Press(true);

        // The cross-domain tip always shows; only buy requests count it as handled.
        Assert.False(ErrorProcess.DoServerErrorCode(ErrCodeDefine.Err_PickHeroCrossDomain, CSMsgID.CS_MSG_BET_CALL_RESP, 0));
        Assert.True(ErrorProcess.DoServerErrorCode(ErrCodeDefine.Err_PickHeroCrossDomain, CSMsgID.CS_MSG_BUY_INFO_REQ, 0));

        // Out-of-gold codes and AIO sub ids reset the owner's move sequence.
        Battle battle = new Battle();
        battle.ownerControlledActor = new BattleActor();
        battle.ownerControlledActor.behavior.mCmdExecute.moveSeqId = 9;
        BattleDriver.Instance.CurrentBattle = battle;
        try
        {
            ErrorProcess.DoServerErrorCode(ErrCodeDefine.Err_Insufficient_Gold, CSMsgID.CS_MSG_BUY_REQ, 0);
            Assert.Equal(-1, battle.ownerControlledActor.behavior.mCmdExecute.moveSeqId);
            battle.ownerControlledActor.behavior.mCmdExecute.moveSeqId = 9;
            ErrorProcess.DoServerErrorCode(ErrCodeDefine.MOBAErrCode_AccountNotFound, CSMsgID.CS_MSG_BUY_REQ, (int)AIO_MESSAGE_ID.AIO_MESSAGE_ID_NOTIFY);
            Assert.Equal(-1, battle.ownerControlledActor.behavior.mCmdExecute.moveSeqId);
        }
        finally
        {
            BattleDriver.Instance.CurrentBattle = null;
        }
    }

    [Fact]
    public void LoginErrorsExitAndBackToLogin()
    {
        // A refused sign-in shows the error table's text and ends in the exit dialog.
        Online();
        CoreEntry.NetConnect.DisConnect();
        GameServer.Instance.FailNext(CSMsgID.CS_MSG_LOGIN_REQ, ErrCodeDefine.MOBAErrCode_Login_Passwork);
        CoreEntry.NetConnect.ReLoginSuccess();
        Assert.True(TestGame.RunUntil(() => MessageBox.IsShowing, 10));
        Assert.Equal(CoreEntry.dataMgr.GetString(11001), MessageBox.CurrentText);
        Assert.Equal("密码错误", TipsMgr.CurrentSysTips);
        MessageBox.Press(false);
        Assert.DoesNotContain(ErrorCodeDescTable.DescTable, item => item.Desc.StartsWith("Text_"));

        SrvErrProcess.Back2Login();
        Assert.Equal(NETSTATE.ns_Disconnected, CoreEntry.NetConnect.GetNetWorkStatus());
        Assert.Equal(SceneType.Login, CoreEntry.transActionMgr.currentSceneType);
        Online();
    }

    [Fact]
    public void ServerListReadsTheDirectoryAndFallsBackToTheBundledOne()
    {
        TestGame.Start();
        string path = Path.Combine(Path.GetTempPath(), "dirsvr_tree_test.xml");
        File.WriteAllText(path, "<DirSvr><DirTree><EntryId2>"
            + "<Server><WorldID>7</WorldID><Name>A</Name><status>1</status><flag>2</flag><url>tcp://127.0.0.1:1</url></Server>"
            + "<Server><WorldID>8</WorldID><Name>B</Name><status>0</status><flag>0</flag><url>tcp://127.0.0.1:2</url></Server>"
            + "</EntryId2></DirTree></DirSvr>");
        try
        {
            ServerList list = new ServerList();
            list.Load(2, path);
            Assert.True(list.loadOK);
            Assert.Equal(2, list.dirtree.zoneCount);
            ServerList.zoneInfo zone = list.dirtree.zInfos[0];
            Assert.Equal(new object[] { 7, "A", 1, 2, "tcp://127.0.0.1:1" }, new object[] { zone.WorldId, zone.Name, zone.NewFlag, zone.OperFlag, zone.zoneIP });

            // No entry for this server in the file: the bundled directory is read.
            ServerList fallback = new ServerList();
            fallback.Load(1, path);
            Assert.Equal(1, fallback.dirtree.zoneCount);
            Assert.Equal("tcp://127.0.0.1:10001", fallback.dirtree.zInfos[0].zoneIP);
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void HeartbeatReplySetsTheMapFlagAndTicksTheHeart()
    {
        Online();
        try
        {
            float last = CoreEntry.NetConnect.LastHeartTime;
            Assert.True(TestGame.RunUntil(() => CoreEntry.NetConnect.LastHeartTime > last, 12 * 30));
            Assert.True(CoreEntry.gameContext.m_IsUseNewMap);
            GameServer.Instance.UseNewMap = false;
            last = CoreEntry.NetConnect.LastHeartTime;
            Assert.True(TestGame.RunUntil(() => CoreEntry.NetConnect.LastHeartTime > last, 12 * 30));
            Assert.False(CoreEntry.gameContext.m_IsUseNewMap);

            // An error reply shows its tip and changes nothing.
            GameServer.Instance.UseNewMap = true;
            GameServer.Instance.FailNext(CSMsgID.CSHeartBeat_ID, ErrCodeDefine.Err_GameImp_NotEnough_Money);
            last = CoreEntry.NetConnect.LastHeartTime;
            Assert.True(TestGame.RunUntil(() => TipsMgr.CurrentSysTips != null, 12 * 30));
            Assert.Equal(CoreEntry.dataMgr.GetString(11318), TipsMgr.CurrentSysTips);
            Assert.False(CoreEntry.gameContext.m_IsUseNewMap);
            Assert.Equal(last, CoreEntry.NetConnect.LastHeartTime);
        }
        finally
        {
            GameServer.Instance.UseNewMap = true;
        }
    }

    [Fact]
    public void ResponseCacheKeepsAResponseForFiveSeconds()
    {
        TestGame.Start();
        NetSyncMsgCache cache = new NetSyncMsgCache();
        IList items = (IList)typeof(NetSyncMsgCache).GetField("_cacheMsg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cache);
        cache.PushToCache(new CSBattlesvrRes());
        TestGame.Frames(149);
        cache.Update();
        Assert.Single(items);
        TestGame.Frames(2);
        cache.Update();
        Assert.Empty(items);
    }
}
