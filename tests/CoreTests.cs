/*
 * Checks the core helpers, partly by running start.dll as a child process and partly by calling
 * the helpers in-process. The child process runs the player loop for three frames against the
 * persistent data folder, and the test follows Ver.txt and the Downloads folder across three runs.
 * The other tests cover version parsing, the event dispatcher driven by a Motor, the loop thread,
 * two-field list sorting, the string and bit checks, a loopback HTTP GET and form POST, the MD5
 * list builder, occluder serialisation and the recycle counter. Several tests share the running
 * program through TestGame.Start. They therefore measure against start values, such as
 * Resources.UnloadedCount, rather than absolute counts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using GameGlobal;
using Moba;
using UnityEngine;
using VelveRa;
using Xunit;

public class CoreTests
{
    /// <summary>
    /// Starts start.dll from the test's output folder in its own dotnet process, with 3 as its
    /// argument; the printed frame count then matches that argument. The test fails unless the
    /// process exits with 0. Standard output is read to its end before WaitForExit, so the child
    /// cannot block on a full output pipe.
    /// </summary>
    private static string RunStart()
    {
        ProcessStartInfo psi = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "start.dll") + "\" 3");
        psi.RedirectStandardOutput = true;
        psi.UseShellExecute = false;
        using (Process p = Process.Start(psi))
        {
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            return output;
        }
    }

    [Fact]
    public void StartChecksTheDownloadFolderAgainstVerTxt()
    {
        string persistent = Application.persistentDataPath;
        string ver = persistent + "/Ver.txt";
        string junk = persistent + "/Downloads/old.bytes";

        // Deleting Ver.txt first makes the first run a fresh install. That run must write the
        // current version back and create the Downloads/Res/Table tree.
        File.Delete(ver);
        string output = RunStart();
        Assert.Contains("全新安装!", output);
        Assert.Contains("Player loop ended after 3 frames.", output);
        Assert.Equal("1.14.0.39688", File.ReadAllText(ver));
        Assert.True(Directory.Exists(persistent + "/Downloads/Res/Table"));

        // The second run starts with Ver.txt already at the current version, and it must leave
        // this stray file in Downloads alone.
        File.WriteAllText(junk, "x");
        RunStart();
        Assert.True(File.Exists(junk));

        // An older version, 1.13 against 1.14, makes the third run take the other branch. That run
        // clears Downloads, which removes the stray file, and rewrites Ver.txt to the current
        // version.
        File.WriteAllText(ver, "1.13.0.100");
        output = RunStart();
        Assert.Contains("大版本更新!", output);
        Assert.False(File.Exists(junk));
        Assert.Equal("1.14.0.39688", File.ReadAllText(ver));
    }

    [Fact]
    public void VersionHelpers()
    {
        // GetMainVersion keeps two dot-separated parts and GetResVersion keeps three, so
        // 1.14.0.39688 gives 1.14 and 1.14.0. An input with too few parts, "1" for the main
        // version or "1.14" for the resource version, gives the empty string.
        Assert.Equal("1.14", AppMgr.GetMainVersion("1.14.0.39688"));
        Assert.Equal("1.14.0", AppMgr.GetResVersion("1.14.0.39688"));
        Assert.Equal(39689, AppMgr.ResLoadingVersion);
        Assert.Equal(string.Empty, AppMgr.GetMainVersion("1"));
        Assert.Equal(string.Empty, AppMgr.GetResVersion("1.14"));
    }

    /// <summary>
    /// Records the first parameter of each event it receives and returns Consume from HandleEvent.
    /// The dispatcher test relies on a true return stopping delivery to observers attached later
    /// for the same key.
    /// </summary>
    private class Observer : IEventObserver
    {
        public readonly List<object> Got = new List<object>();
        public bool Consume;

        public bool HandleEvent(uint key, object param1, object param2)
        {
            Got.Add(param1);
            return Consume;
        }
    }

    [Fact]
    public void EventDispatcherDeliversOnTheMotorsDrive()
    {
        // The dispatcher is handed this Motor, and queued posts move only when the test drives it.
        Motor motor = new Motor();
        EventDispatcher dispatcher = new EventDispatcher(motor);
        Observer first = new Observer { Consume = true };
        Observer second = new Observer();
        dispatcher.attachObserver(first, 7u);
        dispatcher.attachObserver(second, 7u);
        dispatcher.postEvent(7u, "posted");
        // A queued post is not delivered by the first drive after it, only by the second. For the
        // same reason the global dispatcher test below runs two frames.
        motor.drive();
        Assert.Empty(first.Got);
        motor.drive();
        Assert.Equal(new object[] { "posted" }, first.Got);
        // first was attached first and returns true, so it consumes the event and second never
        // sees "posted".
        Assert.Empty(second.Got);

        // postEventImmediately delivers within the call, with no drive, and the consume rule still
        // stops it at first.
        dispatcher.postEventImmediately(7u, "now");
        Assert.Equal(2, first.Got.Count);

        // Once the consuming observer is detached, the very next immediate post reaches second, so
        // the detach takes effect at once.
        dispatcher.detachObserverImmediately(first, 7u);
        dispatcher.postEventImmediately(7u, "later");
        Assert.Equal(2, first.Got.Count);
        Assert.Equal(new object[] { "later" }, second.Got);
    }

    [Fact]
    public void GlobalDispatcherIsDrivenByTheRunningProgram()
    {
        // TestGame.Start brings up the running program, whose own frames drive GlobalDispatcher,
        // so no Motor is driven by hand here.
        TestGame.Start();
        Observer observer = new Observer();
        EventDispatcher.GlobalDispatcher.attachObserver(observer, 9u);
        EventDispatcher.GlobalDispatcher.postEvent(9u, 42);
        TestGame.Frames(2);
        Assert.Equal(new object[] { 42 }, observer.Got);
        // The observer is detached at the end so that later tests using the shared global
        // dispatcher do not feed it key 9.
        EventDispatcher.GlobalDispatcher.detachObserverImmediately(observer, 9u);
    }

    [Fact]
    public void LoopThreadRunsUntilTerminated()
    {
        int count = 0;
        // The callback runs on the loop's own thread, so count is raised through Interlocked and
        // read through Volatile. A loopInterval of 1 keeps the turns quick.
        LoopThread thread = new LoopThread(() => Interlocked.Increment(ref count));
        thread.loopInterval = 1;
        thread.Start();
        // Waits for at least three turns, for up to five seconds. If the wait times out, the count
        // check after termination fails.
        SpinWait.SpinUntil(() => Volatile.Read(ref count) >= 3, 5000);
        thread.SetTerminateFlag();
        thread.WaitTermination();
        int stopped = Volatile.Read(ref count);
        Assert.True(stopped >= 3);
        // The 20 ms pause after WaitTermination shows that no turn runs once the thread has ended,
        // because the count stays where it stopped.
        Thread.Sleep(20);
        Assert.Equal(stopped, Volatile.Read(ref count));
    }

    /// <summary>
    /// IListSort is handed the sort keys as field names, level and name, so these fields keep the
    /// names given in the test.
    /// </summary>
    public class Row
    {
        public int level;
        public string name;
        public string tag;
    }

    [Fact]
    public void IListSortByTwoFields()
    {
        List<Row> rows = new List<Row>
        {
            new Row { level = 2, name = "a", tag = "1" },
            new Row { level = 1, name = "a", tag = "2" },
            new Row { level = 2, name = "b", tag = "3" },
            new Row { level = 1, name = "a", tag = "4" },
        };
        // The flags read as level ascending, then name descending. Tags 2 and 4 (level 1, name a)
        // come first and keep their input order, then tag 3 (level 2, b) comes before tag 1 (level
        // 2, a).
        new IListSort<Row>(rows, new[] { "level", "name" }, new[] { true, false }).Sort();
        Assert.Equal(new[] { "2", "4", "3", "1" }, rows.ConvertAll(r => r.tag).ToArray());
    }

    [Fact]
    public void GlobalMethodsChecks()
    {
        // Each string check gets one example that passes and one that fails: a dashed telephone
        // number against a short one, 11 handset digits against 7, and an address with @ against
        // one without.
        Assert.True(GlobalMethods.IsTelephone("0755-12345678"));
        Assert.False(GlobalMethods.IsTelephone("12-34"));
        Assert.True(GlobalMethods.IsHandset("13800138000"));
        Assert.False(GlobalMethods.IsHandset("1380013"));
        Assert.True(GlobalMethods.IsEmail("a@b.cn"));
        Assert.False(GlobalMethods.IsEmail("a.b.cn"));

        // Setting bit 3 in 0 gives 1 << 3 = 8, and clearing it gives 0 again. Bit 32 lies outside
        // an int's bits 0..31, so GetBitValue throws ArgumentOutOfRangeException.
        int v = GlobalMethods.SetBitValue(0, 3, true);
        Assert.Equal(8, v);
        Assert.True(GlobalMethods.GetBitValue(v, 3));
        Assert.Equal(0, GlobalMethods.SetBitValue(v, 3, false));
        Assert.Throws<ArgumentOutOfRangeException>(() => GlobalMethods.GetBitValue(v, 32));

        // Times come back as seconds since midnight: 8:00 is 8 × 3600 = 28800 and 9:30 is 9 × 3600
        // + 30 × 60 = 34200. An empty string gives two zeros. A missing dash or a part that is not
        // a number throws ArgumentException.
        Assert.Equal(new[] { 28800, 34200 }, GlobalMethods.GetStartTimeAndEndTimeByHourMinuteTimeString("8:00-9:30"));
        Assert.Equal(new[] { 0, 0 }, GlobalMethods.GetStartTimeAndEndTimeByHourMinuteTimeString(""));
        Assert.Throws<ArgumentException>(() => GlobalMethods.GetStartTimeAndEndTimeByHourMinuteTimeString("8:00"));
        Assert.Throws<ArgumentException>(() => GlobalMethods.GetStartTimeAndEndTimeByHourMinuteTimeString("8:x-9:30"));
    }

    [Fact]
    public void HttpGetAndFormPostOnLoopback()
    {
        // Binding a TcpListener to port 0 makes the system choose a free port. The probe is
        // stopped again so that HttpListener can take that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string prefix = "http://127.0.0.1:" + port + "/";
        using (HttpListener server = new HttpListener())
        {
            server.Prefixes.Add(prefix);
            server.Start();
            // The server thread answers exactly two requests, the GET and then the POST. It echoes
            // the method, the path and the body so the asserts can see what the client sent, and
            // Join waits for both answers.
            Thread serve = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext ctx = server.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + body);
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                }
            });
            serve.Start();

            // The GET has an empty body, which is why the expected echo ends in a space.
            using (HttpWebResponse get = HttpWebResponseUtility.CreateGetHttpResponse(prefix + "dir", 5000, null, null))
                Assert.Equal("GET /dir ", new StreamReader(get.GetResponseStream()).ReadToEnd());

            Dictionary<string, string> form = new Dictionary<string, string> { { "a", "1" }, { "b", "2" } };
            // The form dictionary must arrive as the URL-encoded body a=1&b=2, in insertion order.
            using (HttpWebResponse post = HttpWebResponseUtility.CreatePostHttpResponse(prefix + "form", form, 5000, null, Encoding.UTF8, null))
                Assert.Equal("POST /form a=1&b=2", new StreamReader(post.GetResponseStream()).ReadToEnd());
            serve.Join();
        }
        // An empty URL must make CreateGetHttpResponse throw ArgumentNullException before any
        // request is made, so no server is needed for this case.
        Assert.Throws<ArgumentNullException>(() => HttpWebResponseUtility.CreateGetHttpResponse("", null, null, null));
    }

    [Fact]
    public void Md5ListMatchesTheFiles()
    {
        // Two small files of known content go into the temp cache. AddFile returns 0 for each of
        // them and -1 for the path that does not exist.
        string dir = Path.Combine(Application.temporaryCachePath, "md5");
        Directory.CreateDirectory(dir);
        File.WriteAllText(dir + "/a.bytes", "alpha");
        File.WriteAllText(dir + "/b.bytes", "beta!");
        ResMd5FileCheck.Md5FileBuliderInterface builder = ResMd5FileCheck.GetBuilderIns();
        // The builder is cleared first so that the saved list holds only the two files added
        // below.
        builder.Clear();
        Assert.Equal(0, builder.AddFile(dir + "/a.bytes"));
        Assert.Equal(0, builder.AddFile(dir + "/b.bytes"));
        Assert.Equal(-1, builder.AddFile(dir + "/missing.bytes"));
        builder.SaveMd5File(dir + "/md5.txt");

        // The saved file is split on newlines. Its first line is the current version, followed by
        // one line per added file: name, upper-case hex MD5 and byte length, separated by spaces.
        // The missing file adds no line, so there are three lines in all.
        string[] lines = File.ReadAllText(dir + "/md5.txt").TrimEnd('\n').Split('\n');
        Assert.Equal(AppMgr.CurrentVerison, lines[0]);
        Assert.Equal(3, lines.Length);
        foreach (string line in new[] { lines[1], lines[2] })
        {
            string[] parts = line.Split(' ');
            byte[] content = File.ReadAllBytes(dir + "/" + parts[0]);
            Assert.Equal(Convert.ToHexString(MD5.HashData(content)), parts[1]);
            Assert.Equal(content.Length.ToString(), parts[2]);
        }
    }

    [Fact]
    public void DynamicOccluderRoundTrip()
    {
        // An occluder with id 12 and the three indices 5, 9 and -3 is written to a file and read
        // back. The id, the length and the indices, including the negative one, must come back in
        // order.
        DynamicOccluder occ = new DynamicOccluder(1);
        occ.id = 12;
        occ.add(5);
        occ.add(9);
        occ.add(-3);
        string file = Path.Combine(Application.temporaryCachePath, "occ.bin");
        using (FileStream fs = new FileStream(file, FileMode.Create))
            occ.serialize(fs);
        DynamicOccluder back;
        using (FileStream fs = new FileStream(file, FileMode.Open))
            back = DynamicOccluder.deserialize(fs);
        Assert.Equal(12, back.id);
        Assert.Equal(3, back.length);
        Assert.Equal(new[] { 5, 9, -3 }, back.indexBuffer);
    }

    [Fact]
    public void RecylePointSetterRecyclesAtOneHundred()
    {
        RecylePointSetter setter = new RecylePointSetter();
        int start = Resources.UnloadedCount;
        // Four hero switches and a return to the root menu unload nothing. The first hero quit
        // unloads once, a second quit straight after does not, and the change to battle unloads
        // again. Each step is counted from the start value.
        for (int i = 0; i < 4; i++) setter.HitPoint(RecylePointSetter.EntryPoint.SwithHero);
        setter.HitPoint(RecylePointSetter.EntryPoint.BackToRootMenu);
        Assert.Equal(start, Resources.UnloadedCount);
        setter.HitPoint(RecylePointSetter.EntryPoint.QuitHero);
        Assert.Equal(start + 1, Resources.UnloadedCount);
        setter.HitPoint(RecylePointSetter.EntryPoint.QuitHero);
        Assert.Equal(start + 1, Resources.UnloadedCount);
        setter.HitPoint(RecylePointSetter.EntryPoint.ChangeSceneToBattle);
        Assert.Equal(start + 2, Resources.UnloadedCount);

        // The running program recycles when it changes to the main menu.
        TestGame.Start();
        // A scene change to the main menu through the transaction manager of the running program
        // counts one more unload.
        JALBEREN.CoreEntry.transActionMgr.ChangeScene(JALBEREN.SceneType.Mainmenu, "mainmenu");
        Assert.Equal(start + 3, Resources.UnloadedCount);
    }
}
