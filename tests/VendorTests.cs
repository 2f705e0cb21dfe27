/*
 * Drives the game's vendor SDK layer (ApolloMgr, the iMSDK adapters, the free-traffic, voice and
 * push code) while the game advances one player-loop step at a time. A small loopback HTTP server
 * answers the directory-tree and version queries, and in one test the free-traffic order query;
 * the client's config URLs are pointed at it before each use. The helpers build on each other:
 * Server sets up the shared server, SignIn logs in and waits for the directory query that follows,
 * and Online then drops and redoes the game-server login with that account. Tests share
 * process-wide state: the one server, s_latestRes, SDK statics and PlayerPrefs. Several tests
 * therefore put back what they change in finally blocks. Waiting goes through Until, which steps
 * frames and sleeps, because replies come from background threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Apollo;
using JALBEREN;
using Moba;
using Tencent.iMSDK;
using Xunit;

// The vendor SDK parts (sign-in, directory and update, share and web, pay, push, free traffic,
// voice) from the program's start, on the SDK stand-ins.
public class VendorTests
{
    // A local stand-in of a vendor server on its own socket: answers GET requests with what the
    // test's handler gives (null: 500). Service addresses are pointed at it through the settings.
    private class LocalServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system pick a free port, so a second server, like the one the
        /// free-traffic test makes, can run beside the shared one.
        /// </summary>
        private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// A public field so a test can swap it for a failing handler and put the old one back; it
        /// is read on the serving thread for every request.
        /// </summary>
        public Func<string, string> Handler;
        /// <summary>
        /// Request paths with their query strings, in arrival order; the serving thread appends to
        /// it under a lock on the list itself.
        /// </summary>
        public readonly List<string> Requests = new List<string>();
        /// <summary>
        /// Host and port with no scheme; the directory and download URLs take it as is, while the
        /// free-traffic test puts the HTTP scheme in front.
        /// </summary>
        public readonly string Address;

        public LocalServer(Func<string, string> handler)
        {
            Handler = handler;
            m_listener.Start();
            // The port can only be read after Start, once the listener is bound; port 50123 would
            // give the loopback host, a colon and 50123.
            Address = "127.0.0.1:" + ((IPEndPoint)m_listener.LocalEndpoint).Port;
            // A background thread does not keep the test process alive, and it handles one
            // connection at a time in order.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                // Once Dispose stops the listener, the blocked accept throws and the loop returns,
                // which ends the thread.
                try { client = m_listener.AcceptTcpClient(); } catch { return; }
                try
                {
                    using (client)
                    using (NetworkStream stream = client.GetStream())
                    {
                        StreamReader reader = new StreamReader(stream);
                        // The request line reads like "GET /tdir/tree?id=1&openid=x HTTP/1.1";
                        // splitting on spaces gives the path and query as element 1.
                        string url = reader.ReadLine().Split(' ')[1];
                        // Reads past the headers up to the blank line; any request body is
                        // ignored.
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                        lock (Requests) Requests.Add(url);
                        // The handler runs on this server thread, not on the game loop, so
                        // anything it reads can change while the game runs.
                        string body = Handler(url);
                        // A null answer still sends a short body, with the 500 status chosen
                        // below.
                        byte[] data = System.Text.Encoding.UTF8.GetBytes(body ?? "error");
                        // Content-Length and Connection: close let the client know where the reply
                        // ends and not reuse the socket.
                        byte[] head = System.Text.Encoding.ASCII.GetBytes((body == null ? "HTTP/1.1 500 Error" : "HTTP/1.1 200 OK")
                            + "\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n");
                        stream.Write(head, 0, head.Length);
                        stream.Write(data, 0, data.Length);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public void Dispose() { m_listener.Stop(); }
    }

    /// <summary>
    /// One category and three leaves. Leaf flags 3, 0 and 4 are expected to come out as Fine,
    /// Normal and Crown. The category's tag 3 is expected as its svrFlag. Leaf 11 carries one role
    /// whose roleId is larger than an int can hold, and whose userData is a single non-ASCII
    /// character that takes two bytes in UTF-8.
    /// </summary>
    private const string Tree = "{\"id\":1,\"nodes\":[" +
        "{\"id\":10,\"parentId\":0,\"name\":\"Zone A\",\"type\":\"category\",\"tag\":3}," +
        "{\"id\":11,\"parentId\":10,\"name\":\"Server 1\",\"type\":\"leaf\",\"flag\":3,\"url\":\"tcp://127.0.0.1:9001\"," +
        "\"roles\":[{\"leafId\":11,\"roleId\":12345678901,\"roleName\":\"Hero\",\"roleLevel\":30,\"lastLoginTime\":1700000000,\"userData\":\"\u00e9\"}]}," +
        "{\"id\":12,\"parentId\":10,\"name\":\"Server 2\",\"type\":\"leaf\",\"flag\":0,\"url\":\"tcp://127.0.0.1:9002\"}," +
        "{\"id\":13,\"parentId\":10,\"name\":\"Server 3\",\"type\":\"leaf\",\"flag\":4,\"url\":\"tcp://127.0.0.1:9003\"}]}";

    // Runs frames until the condition holds; frames take wall time too, since the vendor servers
    // answer in the background.
    private static bool Until(Func<bool> condition)
    {
        // Makes sure the game root exists before any frame is stepped.
        TestGame.Start();
        // The limit is 10 seconds of wall time rather than a frame count, since the answers come
        // from other threads.
        DateTime end = DateTime.UtcNow.AddSeconds(10);
        while (DateTime.UtcNow < end)
        {
            if (condition()) return true;
            UnityEngine.PlayerLoop.Step();
            // The short sleep lets the server thread and the socket reads move forward between
            // frames.
            Thread.Sleep(1);
        }
        // One last check after the deadline, so a condition met in the final step is not reported
        // as a timeout.
        return condition();
    }

    /// <summary>
    /// Kept for the whole run and never disposed; its background thread ends with the process.
    /// </summary>
    private static LocalServer s_server;
    /// <summary>
    /// Resource version the version route reports, read when each request arrives. While it is null
    /// the string concatenation gives an empty resVersion.
    /// </summary>
    private static string s_latestRes;

    // The directory and update server the client is pointed at, with the cache of the directory
    // cleared.
    private static LocalServer Server()
    {
        TestGame.Start();
        if (s_server == null)
        {
            // Routes by path prefix: the tree path gets Tree, and the version path gets a fixed
            // appVersion plus s_latestRes. Every other path gets null, so it is answered with 500.
            s_server = new LocalServer(url => url.StartsWith("/tdir/tree") ? Tree
                : url.StartsWith("/dolphin/version") ? "{\"appVersion\":\"1.14.0.0\",\"resVersion\":\"" + s_latestRes + "\"}" : null);
        }
        // Set again on each call, so every test points the directory and the downloads at this
        // server whatever an earlier test left in configMgr.
        CoreEntry.configMgr.GCloud_DirUrl = s_server.Address;
        CoreEntry.configMgr.GCloud_DownloadUrl = s_server.Address;
        return s_server;
    }

    /// <summary>
    /// The directory cache file the tests delete to force a network read and check for after a good
    /// one.
    /// </summary>
    private static string CacheFile { get { return Moba.UIGlobalMethods.GetDocumentPath() + "/apollo_dir.txt"; } }

    private static List<TdirTreeNode> QueryDir(string openId)
    {
        List<TdirTreeNode> got = null;
        // The delegate copies the list into a local. It is unsubscribed in finally, so a failed
        // assert does not leave it on the static event.
        ApolloMgr.DirDelegate handler = list => got = list;
        ApolloMgr.DirEvent += handler;
        try
        {
            // While no answer has come, each poll sends the query again, so a slow or failed round
            // is retried until the 10-second limit.
            Assert.True(Until(() => { if (got == null) ApolloMgr.QueryTDir(openId); return got != null; }));
        }
        finally
        {
            ApolloMgr.DirEvent -= handler;
        }
        return got;
    }

    // Signs in, waiting for the directory query that follows the login.
    private static void SignIn(ApolloPlatform platform)
    {
        Server();
        List<TdirTreeNode> dir = null;
        // Subscribed before Login, since the directory query starts from the login and its answer
        // could otherwise be missed.
        ApolloMgr.DirDelegate handler = list => dir = list;
        ApolloMgr.DirEvent += handler;
        ApolloMgr.Login(platform);
        // Login does not finish within the call; it needs frames to complete.
        Assert.False(ApolloMgr.IsLoginSuccess());
        Assert.True(Until(() => ApolloMgr.IsLoginSuccess() && dir != null));
        ApolloMgr.DirEvent -= handler;
    }

    [Fact]
    public void SignIn_GivesTheAccount_AndLogoutClearsIt()
    {
        // The start brought up the SDKs: Apollo with its services, GCloud, Bugly.
        TestGame.Start();
        Assert.True(IApollo.Instance.IsInitialized);
        Assert.NotNull(IApollo.Instance.GetService(ApolloServiceType.Pay));
        Assert.NotNull(GCloud.IGCloud.Instance.Info);
        Assert.True(BuglyAgent.IsInitialized);

        TestGame.Online();
        // Cleared so the wait below can only pass once the new login has set the open id, not
        // because of an earlier test.
        CoreEntry.gameContext.roleInfo.PlayerOpenID = string.Empty;
        SignIn(ApolloPlatform.Facebook);
        Assert.Equal("test-facebook-openid", ApolloMgr.GetOpenID());
        Assert.Equal("test-facebook-access-token", ApolloMgr.GetAccessToken());
        Assert.Equal("TestPlayer", ApolloMgr.GetUserName());
        Assert.Equal(ApolloPlatform.Facebook, ApolloMgr.GetLoginPlatform());
        Assert.Equal("test-facebook-user", ApolloMgr.GetLoginParameter("userid"));
        // The crash reporter's user id follows the signed-in open id.
        Assert.Equal("test-facebook-openid", BuglyAgent.UserId);
        // The game server is signed in to again with that account.
        Assert.True(Until(() => CoreEntry.gameContext.roleInfo.PlayerOpenID == "test-facebook-openid"));
        Assert.Equal(ApolloPlatform.Facebook, CoreEntry.configMgr.AuthPlatform);
        // The profile fetched after login names the Facebook user.
        Assert.True(Until(() => ApolloMgr.GetLocalUserProfile() != null));
        Assert.Equal("test-facebook-user", ApolloMgr.GetFacebookID());

        // Logout clears the account fields at once, but the logout-success flag needs frames,
        // hence the wait at the end.
        ApolloMgr.Logout();
        Assert.Equal(string.Empty, ApolloMgr.GetOpenID());
        Assert.Equal(string.Empty, ApolloMgr.GetAccessToken());
        Assert.Equal(ApolloPlatform.None, ApolloMgr.GetLoginPlatform());
        Assert.True(Until(() => ApolloMgr.IsLogoutSuccess()));
    }

    [Fact]
    public void Directory_GivesTheZones_CachesThem_AndReadsTheCacheWhenTheServerFails()
    {
        LocalServer server = Server();
        // With no cache the first query has to reach the server, and a good answer should write
        // the cache.
        File.Delete(CacheFile);
        List<TdirTreeNode> nodes = QueryDir("dir-openid");
        // The query carries tree id 1 and the given open id.
        Assert.Contains(server.Requests, r => r == "/tdir/tree?id=1&openid=dir-openid");
        // The tree comes back as a flat list in JSON order: the category, then the three leaves.
        Assert.Equal(4, nodes.Count);
        Assert.Equal((int)TdirTreeNodeType.Node, nodes[0].nodeType);
        Assert.Equal(3, nodes[0].svrFlag);
        TdirTreeNode leaf = nodes[1];
        Assert.Equal("tcp://127.0.0.1:9001", leaf.dynamicInfo.connectUrl);
        // Fine wins over Heavy; no flag is Normal; Crown alone is Crown.
        Assert.Equal((int)TdirTreeNodeStatus.Fine, leaf.status);
        Assert.Equal((int)TdirTreeNodeStatus.Normal, nodes[2].status);
        Assert.Equal((int)TdirTreeNodeStatus.Crown, nodes[3].status);
        Assert.Null(nodes[2].userRoleInfo);
        TdirUserRoleInfo role = leaf.userRoleInfo[0];
        // 12345678901 is above int range, so roleID must hold a long.
        Assert.Equal(12345678901L, role.roleID);
        // The level is kept as the string "30", not as a number.
        Assert.Equal("30", role.roleLevel);
        // appLen is 1 while appBuff holds 2 bytes, the UTF-8 length of the one character in
        // userData.
        Assert.Equal(1u, role.appLen);
        Assert.Equal(2, role.appBuff.Length);
        Assert.True(File.Exists(CacheFile));

        // The shared server's handler is saved here and put back in finally, so later tests get
        // working answers.
        Func<string, string> handler = server.Handler;
        // From here every request gets a 500 reply.
        server.Handler = url => null;
        try
        {
            // With the server failing, the cached copy is returned, down to the role's bytes.
            List<TdirTreeNode> cached = QueryDir("dir-openid");
            Assert.Equal(4, cached.Count);
            Assert.Equal("Server 1", cached[1].name);
            Assert.Equal(12345678901L, cached[1].userRoleInfo[0].roleID);
            Assert.Equal(role.appBuff, cached[1].userRoleInfo[0].appBuff);

            // Without a cache a failed query ends in the error box.
            File.Delete(CacheFile);
            // A box left from earlier steps is dismissed first, so the wait below sees the one
            // this failed query opens.
            MessageBox.Press(true);
            // A single query, not retried the way QueryDir does.
            ApolloMgr.QueryTDir("dir-openid");
            Assert.True(Until(() => MessageBox.IsShowing));
            Assert.Equal("获取服务器列表失败，请检查网络后重试", MessageBox.CurrentText);
            MessageBox.Press(true);
        }
        finally
        {
            server.Handler = handler;
        }
    }

    /// <summary>
    /// Each callback is logged as a short string, so the whole order can be compared. Progress is
    /// left out because how many progress calls come is not fixed.
    /// </summary>
    private class UpdateLog : ApolloMgr.UpdateCallback
    {
        public readonly List<string> Calls = new List<string>();
        public void OnNoticeNewVersionInfo(GCloud.Dolphin.NewVersionInfo info) { Calls.Add("version:" + info.isNeedUpdating + ":" + info.versionStr); }
        public void OnUpdateMessageBoxInfo(string msg, int type, bool error, uint code) { Calls.Add("box:" + type); }
        public void OnNoticeUpdateSuccess() { Calls.Add("success"); }
        public void OnNoticeChangeSourceVersion(string newVersion) { Calls.Add("source:" + newVersion); }
        public void OnUpdateProgressInfo(string msg, uint nowSize, uint totalSize, bool downloading) { }
        public void OnNoticeInstallApk(string apkPath) { Calls.Add("apk"); }
    }

    [Fact]
    public void Update_ReportsNoUpdate_AndTakesANewerResourceVersionOnContinue()
    {
        LocalServer server = Server();
        // Removes the stored version, so the check does not start from a version saved by an
        // earlier test.
        UnityEngine.PlayerPrefs.DeleteKey("Version");
        // Equal to the served appVersion, so no update is needed.
        s_latestRes = "1.14.0.0";
        UpdateLog log = new UpdateLog();
        ApolloMgr.LaunchVersionUpdate(log, UPDATE_TYPE.UT_RESOURCE);
        Assert.True(Until(() => log.Calls.Contains("success")));
        // The exact list shows the no-update path makes no box, source or apk calls.
        Assert.Equal(new[] { "version:False:1.14.0.0", "success" }, log.Calls);
        // A resource update asks the version route with channel 501 and type=source.
        Assert.Contains(server.Requests, r => r.StartsWith("/dolphin/version?channel=501&type=source"));
        // Stopped, so the next launch is not ignored as a second one.
        ApolloMgr.StopVersionUpdate();

        // A newer resource version than the one just taken, so isNeedUpdating comes back True.
        s_latestRes = "1.14.2.0";
        log = new UpdateLog();
        ApolloMgr.LaunchVersionUpdate(log, UPDATE_TYPE.UT_RESOURCE);
        // A second launch while one runs is ignored.
        ApolloMgr.LaunchVersionUpdate(new UpdateLog(), UPDATE_TYPE.UT_APK);
        Assert.True(Until(() => log.Calls.Count > 0));
        Assert.Equal("version:True:1.14.2.0", log.Calls[0]);
        // UpdateContinue finishes within the call: the next line checks the full list with no
        // waiting.
        ApolloMgr.UpdateContinue();
        Assert.Equal(new[] { "version:True:1.14.2.0", "source:1.14.2.0", "success" }, log.Calls);
        ApolloMgr.StopVersionUpdate();
    }

    [Fact]
    public void Web_OpenURLWithParams_EscapesTheParameters()
    {
        TestGame.Start();
        // Cast to the adapter type to read the URL the webview was last given.
        iMSDKAdapter.IMSDKWebviewService web = (iMSDKAdapter.IMSDKWebviewService)IApollo.Instance.GetService(ApolloServiceType.Web);
        // Keys and values hold a space, &, /, = and %, to check each is percent-encoded.
        Dictionary<string, string> pairs = new Dictionary<string, string> { { "a b", "x&y" }, { "q", "1/2=%" } };
        ApolloMgr.OpenURLWithParams("http://127.0.0.1/page", pairs);
        // Traced: "a b" becomes a%20b, "x&y" becomes x%26y, "1/2=%" becomes 1%2F2%3D%25, and the
        // pairs are joined with & after a ?.
        Assert.Equal("http://127.0.0.1/page?a%20b=x%26y&q=1%2F2%3D%25", web.CurrentUrl);
    }

    private static ApolloResult? ShareAndWait(ApolloMgr.SharePlatformName platform, string title)
    {
        // Null until the share callback runs; the caller waits on it.
        ApolloResult? result = null;
        ApolloMgr.ShareContent content = new ApolloMgr.ShareContent();
        content.Platform = platform;
        content.MessageType = ApolloMgr.ShareMessageType.LINK;
        content.Title = title;
        // A null title also leaves the link null, so the content has nothing to share.
        content.Link = title == null ? null : "http://127.0.0.1/share";
        // True only means the share was accepted; the result comes later through the callback,
        // during frames.
        Assert.True(ApolloMgr.Share(content, r => result = r));
        Assert.True(Until(() => result != null));
        return result;
    }

    [Fact]
    public void Share_GoesThroughIMShare_AndItsCallbackReportsTheResult()
    {
        TestGame.Start();
        // Shared grows across tests, so entries are found by their offset from this count.
        int before = ShareHelper.Shared.Count;
        Assert.Equal(ApolloResult.Success, ShareAndWait(ApolloMgr.SharePlatformName.Facebook, "Come play"));
        Assert.Equal(before + 1, ShareHelper.Shared.Count);
        Assert.Contains("\"title\":\"Come play\"", ShareHelper.Shared[before]);
        // Each entry starts with the share channel it went through and a colon.
        Assert.StartsWith("Ralvilor:", ShareHelper.Shared[before]);

        // A WeChat share switches the share channel to WeChat and back afterwards.
        Assert.Equal(ApolloResult.Success, ShareAndWait(ApolloMgr.SharePlatformName.Wechat, "Come play"));
        Assert.StartsWith("WeChat:", ShareHelper.Shared[before + 1]);
        // After the WeChat share the channel is back to the default.
        Assert.Equal("Ralvilor", ShareHelper.Channel);

        // Nothing to share: the native side refuses it.
        Assert.Equal(ApolloResult.Failure, ShareAndWait(ApolloMgr.SharePlatformName.Facebook, null));

        // A message to chosen friends carries them.
        iMSDKAdapter.IMSDKSnsContent message = new iMSDKAdapter.IMSDKSnsContent { Title = "Come play" };
        // The friends end up as a JSON array inside a string field, hence the escaped quotes
        // expected below.
        message.FriendList.AddRange(new[] { "f1", "f2" });
        ApolloResult? sent = null;
        Assert.True(ApolloMgr.SendMessage(message, r => sent = r));
        Assert.True(Until(() => sent != null));
        Assert.Contains("[\\\"f1\\\",\\\"f2\\\"]", ShareHelper.Shared[before + 2]);
    }

    [Fact]
    public void FriendsAndInvite_GiveTheStandInsAnswer()
    {
        SignIn(ApolloPlatform.Facebook);
        List<ApolloMgr.FriendProfile> friends = null;
        ApolloMgr.GetInvitableFriendsDelegate onFriends = list => friends = list;
        ApolloMgr.GetInvitableFriendsEvent += onFriends;
        ApolloMgr.GetInvitableFriends(0);
        Assert.True(Until(() => friends != null));
        ApolloMgr.GetInvitableFriendsEvent -= onFriends;
        // The friends list keeps the order the SDK gave.
        Assert.Equal(new[] { "facebook-friend-1", "facebook-friend-2" }, friends.ConvertAll(f => f.userId));

        ApolloResult? result = null;
        List<string> invited = null;
        // Only the second friend is invited; the callback returns the ids actually invited.
        Assert.True(ApolloMgr.InviteFriend(null, (r, ids) => { result = r; invited = ids; }, friends.GetRange(1, 1)));
        Assert.True(Until(() => result != null));
        Assert.Equal(ApolloResult.Success, result);
        Assert.Equal(new[] { "facebook-friend-2" }, invited);
    }

    [Fact]
    public void Pay_OneAtATime_UnpaidEndsInAFailedPayEvent()
    {
        SignIn(ApolloPlatform.Facebook);
        // The pay service is set up after login, with the signed-in account.
        ApolloMgr.InitializePayServiceAfterLogin();
        List<KeyValuePair<ApolloResult, ApolloMgr.ApolloPayInfo>> events = new List<KeyValuePair<ApolloResult, ApolloMgr.ApolloPayInfo>>();
        ApolloMgr.ApolloPayDelegate handler = (r, info) => events.Add(new KeyValuePair<ApolloResult, ApolloMgr.ApolloPayInfo>(r, info));
        ApolloMgr.PayEvent += handler;
        try
        {
            ApolloMgr.RequestPayment(0);
            // Sent while the first payment is still open, so it is dropped: only one event
            // arrives.
            ApolloMgr.RequestPayment(1);
            Assert.True(Until(() => events.Count > 0));
            // Extra frames give a queued second event time to show before the count is checked.
            TestGame.Frames(3);
            Assert.Single(events);
            Assert.NotEqual(ApolloResult.Success, events[0].Key);
            // An unpaid request ends with PayState 2 and the product and account of request 0.
            Assert.Equal(2, events[0].Value.PayState);
            Assert.Equal("tw.qmcs.1usd", events[0].Value.ProductId);
            Assert.Equal("test-facebook-openid", events[0].Value.OpenId);

            // Only a test's own call makes the billing stand-in answer paid.
            iMSDKAdapter.IMSDKPayService.SetNextPaymentPaid(true);
            // Accepted now, since the earlier payment has ended.
            ApolloMgr.RequestPayment(1);
            Assert.True(Until(() => events.Count > 1));
            Assert.Equal(ApolloResult.Success, events[1].Key);
            // Request index 1 maps to a different product id than index 0.
            Assert.Equal("tw.qmcs.2usd", events[1].Value.ProductId);
        }
        finally
        {
            ApolloMgr.PayEvent -= handler;
        }
    }

    [Fact]
    public void Push_RegistersSetsTagsAndAddsALocalNotification_WithItsCallbacks()
    {
        TestGame.Start();
        IMPush push = IMSDKApi.Push;
        Assert.True(push.Initialize());
        IMResult registered = null, tagged = null;
        string received = null;
        // The callbacks are set before the calls that fire them.
        push.SetRegisterCallback(r => registered = r);
        push.SetTagCallback(r => tagged = r);
        push.SetNotifyRecvCallback(s => received = s);

        push.Register("test-account");
        Assert.True(Until(() => registered != null));
        // RetCode 1 is the raw success code; the conversion test maps it to 0.
        Assert.Equal(1, registered.RetCode);
        Assert.Contains("test-account", registered.RetExtraJson);

        push.SetTag("vip");
        Assert.True(Until(() => tagged != null));
        Assert.Equal(1, tagged.RetCode);
        Assert.Contains("vip", PushHelper.Tags);

        IMLocalMessage message = new IMLocalMessage();
        message.Key = "daily";
        message.Title = "Daily reward";
        // A fire time of now lets the notification arrive within the wait.
        message.FireTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        // The extra dictionary comes back as the message's UserInfo.
        push.AddLocalNotification(message, new Dictionary<string, string> { { "page", "mall" } });
        Assert.True(Until(() => received != null));
        // The callback gets the message as JSON, which the IMLocalMessage constructor parses back.
        Assert.Equal("Daily reward", new IMLocalMessage(received).Title);
        Assert.Equal("mall", new IMLocalMessage(received).UserInfo["page"]);
    }

    [Fact]
    public void Results_ReadTheirFieldsFromJson()
    {
        // retMsg maps to ErrorMsg and payReserve1 to ExtendInfo1; the retExtraJson object is kept
        // as its raw JSON text.
        IMPayResult pay = new IMPayResult("{\"retCode\":1,\"retMsg\":\"ok\",\"payState\":0,\"realSaveNum\":60,\"payReserve1\":\"r1\",\"retExtraJson\":{\"k\":[1,2]}}");
        Assert.Equal(1, pay.RetCode);
        Assert.Equal("ok", pay.ErrorMsg);
        Assert.Equal(60, pay.RealSaveNum);
        Assert.Equal("r1", pay.ExtendInfo1);
        Assert.Equal("{\"k\":[1,2]}", pay.RetExtraJson);

        // The second friend has no guidUserNick; only its OpenId is checked.
        IMFriendResult friends = new IMFriendResult("{\"count\":2,\"friendInfoList\":[{\"openId\":\"a\",\"guidUserNick\":\"A\"},{\"openId\":\"b\"}]}");
        Assert.Equal(2, friends.FriendInfoList.Count);
        Assert.Equal("A", friends.FriendInfoList[0].GuidUserName);
        Assert.Equal("b", friends.FriendInfoList[1].OpenId);

        // createTime 4000000000 is above int range but fits the uint field.
        IMUserInfoResult user = new IMUserInfoResult("{\"info\":{\"nick\":\"N\",\"createTime\":4000000000,\"sampleImgList\":[\"x\"]}}");
        Assert.Equal("N", user.Info.Nick);
        Assert.Equal(4000000000u, user.Info.CreateTime);
        Assert.Equal(new[] { "x" }, user.Info.sampleImgList);
    }

    [Fact]
    public void Common_ConvertsCodesChannelsPlatformsAndAPayResult()
    {
        // Builds a result holding only retCode, converts it, and returns the converted code.
        Func<int, int> general = code => iMSDKAdapter.iMSDKCommon.ConvertFromIMResult(new IMResult("{\"retCode\":" + code + "}")).RetCode;
        // Traced below: 1 gives 0, 9010 and 2011 both give 30017, 0 gives 6, and an unlisted 12345
        // gives 1.
        Assert.Equal(0, general(1));
        Assert.Equal(30017, general(9010));
        Assert.Equal(30017, general(2011));
        Assert.Equal(6, general(0));
        Assert.Equal(1, general(12345));
        // The pay conversion maps 0 to 0, unlike the general one, which maps 0 to 6.
        Assert.Equal(0, iMSDKAdapter.iMSDKCommon.ConvertFromIMResult_AOSPay(new IMResult("{\"retCode\":0}")).RetCode);
        // thirdCode is found wherever it sits among the &-separated pairs; a value that is not a
        // number gives 0.
        Assert.Equal(42, iMSDKAdapter.iMSDKCommon.GetThirdCodeFromIMSDKRetMsg("a=1&thirdCode=42&b=2"));
        Assert.Equal(7, iMSDKAdapter.iMSDKCommon.GetThirdCodeFromIMSDKRetMsg("thirdCode=7&b=2"));
        Assert.Equal(0, iMSDKAdapter.iMSDKCommon.GetThirdCodeFromIMSDKRetMsg("thirdCode=x&"));

        Assert.Equal(ApolloPlatform.Guest, iMSDKAdapter.iMSDKCommon.ConvertFromChannel("STV_GU"));
        Assert.Equal(ApolloPlatform.None, iMSDKAdapter.iMSDKCommon.ConvertFromChannel("facebook"));
        // SDKType is static, so it is saved here and restored in finally for the other tests.
        iMSDKAdapter.IMSDKType type = iMSDKAdapter.iMSDKAdapter.SDKType;
        try
        {
            iMSDKAdapter.iMSDKAdapter.SDKType = iMSDKAdapter.IMSDKType.Feiliu;
            Assert.Equal("FLKK", iMSDKAdapter.iMSDKCommon.ConvertToiMSDKChannel(ApolloPlatform.Guest));
            // Passing true gives the platform's name instead of the channel code.
            Assert.Equal("Guest", iMSDKAdapter.iMSDKCommon.ConvertToiMSDKChannel(ApolloPlatform.Guest, true));
            Assert.Equal("FLKK_GU", iMSDKAdapter.iMSDKCommon.ConvertToiMSDKType(ApolloPlatform.Guest));
            iMSDKAdapter.iMSDKAdapter.SDKType = iMSDKAdapter.IMSDKType.Ralvilor;
            // Under Ralvilor, Guest has no type string, so the result is empty.
            Assert.Equal(string.Empty, iMSDKAdapter.iMSDKCommon.ConvertToiMSDKType(ApolloPlatform.Guest));
            Assert.Equal("MidasRalvilor", iMSDKAdapter.iMSDKCommon.GetPayChannel(iMSDKAdapter.IMSDKType.Ralvilor));
        }
        finally
        {
            iMSDKAdapter.iMSDKAdapter.SDKType = type;
        }

        iMSDKAdapter.IMSDKPayResponseInfo response = iMSDKAdapter.iMSDKCommon.ConvertFromIMPayResult(
            new IMPayResult("{\"retCode\":-1,\"retMsg\":\"cancel\",\"payState\":1,\"payReserve2\":\"r2\"}"));
        // retCode -1 converts to 6 in the response's result.
        Assert.Equal(6, response.Result.RetCode);
        Assert.Equal("cancel", response.ErrorMsg);
        Assert.Equal(1, response.PayState);
        Assert.Equal("r2", response.ExtendInfo2);
    }

    [Fact]
    public void FreeTraffic_SignsItsOrderQuery_ReadsTheOrderState_AndRewritesHosts()
    {
        TestGame.Start();
        // The handler reads state on every request, so the test changes it between runs; null
        // gives a 500.
        string state = "3";
        using (LocalServer server = new LocalServer(url => state == null ? null : "GlowPackCallback({\"retCode\":\"0\",\"state\":\"" + state + "\"})"))
        {
            // The config row with id 202 holds the order-query URL. It is pointed at the local
            // server here and restored in finally.
            MobaResDBMeta.BaseConfig row = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.BaseConfig>(202);
            string shipped = row.szValueStr;
            row.szValueStr = "http://" + server.Address + "/tws/flowpackage/QueryOrderRelation";
            CoreEntry.g_isDebugConfig = true;
            // Signs in on the Wechat platform, so the query carries that platform's open id and
            // access token.
            Online(ApolloPlatform.Wechat);
            List<string> logs = new List<string>();
            // Log lines are collected because the order query reports its outcome through the log.
            UnityEngine.Application.LogCallback onLog = (text, stack, type) => logs.Add(text);
            UnityEngine.Application.logMessageReceived += onLog;
            try
            {
                // InitURL reads the changed row again, and Reset clears any earlier order state.
                FreeTrafficMgr.InitURL();
                FreeTrafficMgr.Reset();
                Func<bool> run = () =>
                {
                    // Cleared first, so the wait sees only this run's lines.
                    logs.Clear();
                    UnityEngine.Coroutine c = CoreEntry.instance.StartCoroutine(FreeTrafficMgr.RequestOrder());
                    return Until(() => logs.Exists(l => l.StartsWith("get:") || l.StartsWith("500 ")));
                };
                Assert.True(run());
                string query = server.Requests[server.Requests.Count - 1];
                Assert.StartsWith("/tws/flowpackage/QueryOrderRelation?OutUid=test-wechat-openid&OutUidType=1&Token=", query);
                // 11 and 7 are the lengths of "&Timestamp=" and "&Token=", so each Substring
                // starts at the value, which runs to the next &.
                string ts = query.Substring(query.IndexOf("&Timestamp=") + 11).Split('&')[0];
                string token = query.Substring(query.IndexOf("&Token=") + 7).Split('&')[0];
                // The token is recomputed as the lowercase hex MD5 of the open id, the OutUidType
                // value 1, the timestamp and the fixed channel and key strings.
                byte[] md5 = System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes("test-wechat-openid1" + ts + "YOUR_CHANNEL_IDYOUR_SIGN_KEY"));
                Assert.Equal(Convert.ToHexString(md5).ToLowerInvariant(), token);
                Assert.EndsWith("&AccessToken=test-wechat-access-token&Channel=YOUR_CHANNEL_ID", query);
                // State 3 produces the service-on log line.
                Assert.Contains("服务已开通", logs);

                // State 2 (ordering) is not ordered yet; a failed query may be retried after 30 s.
                state = "2";
                Assert.True(run());
                Assert.Contains("服务未开通", logs);
                // The next query gets a 500.
                state = null;
                Assert.True(run());
                // Right after a failed query, no retry is due yet.
                Assert.False(FreeTrafficMgr.NeedRequestOrderAgain());
                // 31 × 30 = 930 frames; at 30 frames a second that is 31 seconds, just past the
                // 30-second wait.
                TestGame.Frames(31 * 30);
                Assert.True(FreeTrafficMgr.NeedRequestOrderAgain());

                // The order page opens in the webview with the same signed fields and the world.
                FreeTrafficMgr.OpenOrder();
                string page = ((iMSDKAdapter.IMSDKWebviewService)IApollo.Instance.GetService(ApolloServiceType.Web)).CurrentUrl;
                // The order page carries the same signed fields as the query, plus WorldId and
                // Platform at the end.
                Assert.StartsWith("http://127.0.0.1:18080/mobile/traffic_qmcs.shtml?OutUid=test-wechat-openid&OutUidType=1&Token=", page);
                Assert.EndsWith("&WorldId=1&Platform=0", page);

                // Hosts are rewritten to the free-traffic host only while free traffic is on.
                Assert.Equal("10.0.0.1:8001", FreeTrafficMgr.FetchFreeUrl("10.0.0.1:8001"));
                FreeTrafficMgr.mForceOpen = true;
                // Once forced on, the host is replaced and the port 8001 kept.
                Assert.Equal("aqq-freetraffic.mrgame.qq.com:8001", FreeTrafficMgr.FetchFreeUrl("10.0.0.1:8001"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= onLog;
                FreeTrafficMgr.mForceOpen = false;
                FreeTrafficMgr.Reset();
                CoreEntry.g_isDebugConfig = false;
                CoreEntry.configMgr.AuthPlatform = ApolloPlatform.None;
                // The row is restored before InitURL, so InitURL reads the shipped URL again.
                row.szValueStr = shipped;
                FreeTrafficMgr.InitURL();
            }
        }
    }

    // Signed in to the SDK, then to the game server anew, which keeps the account for the session.
    private static void Online(ApolloPlatform platform)
    {
        SignIn(platform);
        // Drops the game-server link, so TestGame.Online logs in again with the new SDK account.
        CoreEntry.NetConnect.DisConnect();
        TestGame.Online();
        // Waits for the game's login logic, not just the socket connection.
        Assert.True(Until(() => CoreEntry.gameContext.loginLogic.LoginStatus == LOGINSTATUS.LoginSuccess));
    }

    private static ApolloVoice_lib JoinVoice(ulong roomId)
    {
        VoiceManager voice = CoreEntry.voiceManager;
        // The join request goes through the game server, which answers with the room to enter.
        VoiceMsgProcess.JoinVoipRoomReq(roomId);
        // The voice library is expected in room id plus 900000; joining 77 waits for room 900077.
        Assert.True(Until(() => voice.IsInVoiceRoom && ApolloVoice_lib.Last.RoomId == (long)roomId + 900000));
        // Returns the library instance for this join, so its URLs and speaker and mic flags can be
        // checked.
        return ApolloVoice_lib.Last;
    }

    [Fact]
    public void Voice_SwitchFromConfig_JoinFromTheServer_SpeakerAndMic_RestoredAfterRejoin()
    {
        TestGame.Start();
        string ini = UnityEngine.Application.persistentDataPath + "/Config.ini";
        // A VoiceSwitch Open=0 setting in Config.ini should turn the switch off for a VoiceManager
        // added while the file exists.
        File.WriteAllText(ini, "[VoiceSwitch]\nOpen=0\n");
        UnityEngine.GameObject off = new UnityEngine.GameObject("VoiceOff");
        try
        {
            Assert.False(off.AddComponent<VoiceManager>().VOICE_MODE_SWITCH);
        }
        finally
        {
            File.Delete(ini);
            // The file and the extra object are removed, so the game's own manager and later tests
            // do not see them.
            UnityEngine.Object.DestroyImmediate(off);
        }
        // The game's manager, made before the file existed, keeps its switch on.
        Assert.True(CoreEntry.voiceManager.VOICE_MODE_SWITCH);

        Online(ApolloPlatform.Facebook);
        VoiceManager voice = CoreEntry.voiceManager;
        ApolloVoice_lib lib = JoinVoice(77);
        Assert.Equal(new[] { "udp://127.0.0.1:10010" }, lib.JoinedUrls);
        // The own member id maps to the player's role id only after the room data arrives, hence
        // the wait.
        Assert.True(Until(() => voice.GetRoleIDByMemberID(voice.MemberIDSelf) == CoreEntry.gameContext.playerRoleId));
        ulong role = CoreEntry.gameContext.playerRoleId;

        Assert.True(voice.OpenSpeaker());
        Assert.True(lib.SpeakerOn);
        Assert.True(voice.StartVoice());
        Assert.True(lib.MicOn);
        Assert.True(Until(() => voice.GetMemberStateByRoleId(role)));
        // With the mic on, the server records status 1 for the player's role.
        Assert.True(Until(() => GameServer.Instance.VoipStatus.ContainsKey(role) && GameServer.Instance.VoipStatus[role].Key == 1));

        // A rejoin to another room restores the speaker and the mic the player had on.
        lib = JoinVoice(78);
        Assert.True(voice.IsOpenSpeaker);
        Assert.True(voice.IsCalling);
        Assert.True(lib.SpeakerOn && lib.MicOn);

        voice.EndVoice();
        Assert.False(lib.MicOn);
        Assert.True(voice.CloseSpeaker());
        Assert.False(lib.SpeakerOn);
        // After the mic is turned off, the server's status for the role goes back to 0.
        Assert.True(Until(() => GameServer.Instance.VoipStatus[role].Key == 0));
        // What the player turned off stays off after the next rejoin.
        lib = JoinVoice(79);
        Assert.False(voice.IsOpenSpeaker || voice.IsCalling);
        // Closing the speaker while talking ends the talk for the next room too.
        voice.OpenSpeaker();
        Assert.True(voice.StartVoice());
        // Closing the speaker stops the talk, and opening it again does not restart the mic.
        voice.CloseSpeaker();
        voice.OpenSpeaker();
        lib = JoinVoice(80);
        Assert.True(voice.IsOpenSpeaker);
        Assert.False(voice.IsCalling || lib.MicOn);

        // Without a microphone the mic does not open.
        voice.OpenSpeaker();
        // MicAvailable is a static flag, so it is restored in finally.
        ApolloVoice_lib.MicAvailable = false;
        try
        {
            Assert.False(voice.StartVoice());
            Assert.False(voice.IsCalling);
        }
        finally
        {
            ApolloVoice_lib.MicAvailable = true;
            voice.CloseSpeaker();
        }
    }

    /// <summary>
    /// Adds a named child object under parent with one component, used to fill the buttons' widget
    /// fields.
    /// </summary>
    private static T Widget<T>(UnityEngine.GameObject parent, string name) where T : UnityEngine.Component
    {
        UnityEngine.GameObject go = new UnityEngine.GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    [Fact]
    public void VoiceButtons_TalkWithTheirChecksAndHints_ToggleFollowsTheSpeaker_VolumeMovesItsFill()
    {
        Online(ApolloPlatform.Facebook);
        VoiceManager voice = CoreEntry.voiceManager;
        // The hint keys are removed, so the first-time hint shows again.
        foreach (string key in new[] { "VoiceTips1401", "VoiceTips1402", "VoiceTips1403" }) UnityEngine.PlayerPrefs.DeleteKey(key);
        voice.CloseSpeaker();
        voice.ClearVoice();
        UnityEngine.GameObject root = new UnityEngine.GameObject("VoiceButtons");
        // Kept inactive while the fields are wired; setting it active below lets the components
        // start with them set.
        root.SetActive(false);
        try
        {
            UnityEngine.GameObject talkGo = new UnityEngine.GameObject("Talk");
            talkGo.transform.parent = root.transform;
            VoiceButton talk = talkGo.AddComponent<VoiceButton>();
            talk.SpriteDisable = Widget<UISprite>(talkGo, "Disable");
            talk.LabelVoiceTips = Widget<UILabel>(talkGo, "Tips");
            talk.goVoiceTips = talk.LabelVoiceTips.gameObject;
            UnityEngine.GameObject toggleGo = new UnityEngine.GameObject("Speaker");
            toggleGo.transform.parent = root.transform;
            VoiceToggleButton toggle = toggleGo.AddComponent<VoiceToggleButton>();
            toggle.SpriteDisable = Widget<UISprite>(toggleGo, "Disable");
            UISprite meter = Widget<UISprite>(root, "Volume");
            meter.gameObject.AddComponent<VoiceVolume>();
            root.SetActive(true);
            // Two frames let the new components run their start-up.
            TestGame.Frames(2);

            // Outside the room a click only tells the player to rejoin.
            talkGo.SendMessage("OnClick");
            Assert.Equal(CoreEntry.dataMgr.GetString(11381), TipsMgr.CurrentSysTips);
            // Alpha 1 shows the disabled overlay fully while the speaker is off.
            Assert.Equal(1f, toggle.SpriteDisable.alpha);

            JoinVoice(80);
            Assert.True(talkGo.activeSelf && toggleGo.activeSelf);
            talkGo.SendMessage("OnClick");
            // In the room but with the speaker off, the click gives a different tip and does not
            // start talking.
            Assert.Equal(CoreEntry.dataMgr.GetString(11382), TipsMgr.CurrentSysTips);
            Assert.False(voice.IsCalling);

            // The toggle opens the speaker and its overlay follows; the first time, a hint shows.
            toggleGo.SendMessage("OnClick");
            Assert.True(voice.IsOpenSpeaker);
            Assert.Equal(0f, toggle.SpriteDisable.alpha);
            Assert.True(talk.goVoiceTips.activeSelf);
            Assert.Equal(CoreEntry.dataMgr.GetString(11402), talk.LabelVoiceTips.text);
            // 4 × 30 frames, after which the hint is hidden again.
            TestGame.Frames(4 * 30);
            Assert.False(talk.goVoiceTips.activeSelf);

            // A talk click toggles the mic, and the overlay alpha follows it.
            talkGo.SendMessage("OnClick");
            Assert.True(voice.IsCalling);
            Assert.Equal(0f, talk.SpriteDisable.alpha);
            talkGo.SendMessage("OnClick");
            Assert.False(voice.IsCalling);
            Assert.Equal(1f, talk.SpriteDisable.alpha);

            toggleGo.SendMessage("OnClick");
            Assert.False(voice.IsOpenSpeaker);
            Assert.Equal(1f, toggle.SpriteDisable.alpha);

            // The meter starts full and moves toward a level between 0.4 and 1 each interval.
            Assert.Equal(UISprite.Type.Filled, meter.type);
            Assert.Equal(UISprite.FillDirection.Vertical, meter.fillDirection);
            List<float> fills = new List<float>();
            // Ten samples, six frames apart.
            for (int i = 0; i < 10; i++) { TestGame.Frames(6); fills.Add(meter.fillAmount); }
            Assert.All(fills, f => Assert.InRange(f, 0.4f, 1f));
            // At least one sample is below full, and the samples differ, so the fill moves.
            Assert.True(fills.FindAll(f => f < 0.999f).Count > 0);
            Assert.True(new HashSet<float>(fills).Count > 1);
        }
        finally
        {
            // Destroys the widgets and leaves voice, so the next test starts with no widgets and
            // no voice session.
            UnityEngine.Object.DestroyImmediate(root);
            voice.ClearVoice();
        }
    }
}
