using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class ResourceTests
{
    private class Loaded : ResProxy.OnFinshInterface
    {
        public readonly List<ResProxy.ErrorCode> Codes = new List<ResProxy.ErrorCode>();
        public UnityEngine.Object Obj;
        public int Frame = -1;

        public void OnLoadFinish(ResProxy.ErrorCode code, string name, UnityEngine.Object obj)
        {
            Codes.Add(code);
            Obj = obj;
            Frame = Time.frameCount;
        }
    }

    private static bool BundleLoaded(string name)
    {
        return Array.Exists(AssetBundle.GetAllLoadedAssetBundles(), b => b.name == name);
    }

    [Fact]
    public void ResProxyLoadsFromResourcesAndFromBundles()
    {
        TestGame.Start();
        GameObject prefab = new GameObject("ResTestPanel");
        Resources.Register("UI/ResTestPanel", prefab);
        try
        {
            Loaded panel = new Loaded();
            int frame = Time.frameCount;
            ResProxy.Res.Load("UI/ResTestPanel", panel);
            Assert.Empty(panel.Codes);
            Assert.True(TestGame.RunUntil(() => panel.Codes.Count > 0, 10));
            Assert.True(panel.Frame > frame);
            Assert.Equal(ResProxy.ErrorCode.NoError, panel.Codes[0]);
            Assert.Same(prefab, panel.Obj);
            Assert.Same(prefab, ResProxy.Res.LoadImediately<GameObject>("UI/ResTestPanel"));

            Loaded missing = new Loaded();
            ResProxy.Res.Load("UI/NoSuchPanel", missing);
            Assert.True(TestGame.RunUntil(() => missing.Codes.Count > 0, 10));
            Assert.Equal(ResProxy.ErrorCode.ResourceNotExists, missing.Codes[0]);
            Assert.Null(missing.Obj);
        }
        finally
        {
            Resources.Unregister("UI/ResTestPanel");
        }

        // The skin picture is mapped to a bundle: cached under a ref name, the bundle stays until that ref is released.
        Loaded skin = new Loaded();
        ResProxy.Res.Load<Texture2D>("texture/skin/skin_1001", skin, true, "SkinPanel");
        Assert.True(TestGame.RunUntil(() => skin.Codes.Count > 0, 10));
        Texture2D tex = Assert.IsType<Texture2D>(skin.Obj);
        Assert.Equal(8, tex.width);
        Assert.Equal(new Color32(200, 0, 0, 255).ToString(), ((Color32)tex.GetPixel(0, tex.height - 1)).ToString());
        Assert.True(BundleLoaded("skin_1001"));
        Assert.Same(tex, ResProxy.Res.LoadImediately<Texture2D>("Texture/Skin/Skin_1001"));
        TestGame.Frames(120);
        Assert.True(BundleLoaded("skin_1001"));
        ResProxy.Res.ReleaseCachedAb("SkinPanel");
        Assert.False(BundleLoaded("skin_1001"));

        // Without the cache the loader's reference is dropped after the load and the bundle is unloaded 3 s later.
        Loaded again = new Loaded();
        ResProxy.Res.Load("Texture/Skin/Skin_1001", again);
        Assert.True(TestGame.RunUntil(() => again.Codes.Count > 0, 10));
        Assert.IsType<Texture2D>(again.Obj);
        Assert.True(BundleLoaded("skin_1001"));
        TestGame.Frames(60);
        Assert.True(BundleLoaded("skin_1001"));
        TestGame.Frames(60);
        Assert.False(BundleLoaded("skin_1001"));
    }

    [Fact]
    public void ResNameMapperBuilderSavesWhatTheLoaderReads()
    {
        ResNameMapper.MapperBuliderInterface builder = ResNameMapper.GetBuilderIns();
        builder.Add("Prefab/Hero/H1", 0, "hero_h1", "Assets/Hero/H1.prefab");
        builder.Add("Prefab/Hero/H1", 0, "hero_h1_high", "Assets/Hero/H1_high.prefab", ResNameMapper.ResLod.High, 3);
        builder.Add("Prefab/Hero/H1", 0, "hero_h1_low", "Assets/Hero/H1_low.prefab", ResNameMapper.ResLod.Low, 2);
        builder.Add("Prefab/Hero/H1", 0, "ignored", "ignored", ResNameMapper.ResLod.Low);
        builder.Replace("Prefab/Hero/H2", "hero_h2_x", "Assets/Hero/H2_x.prefab", ResNameMapper.ResLod.Extreme);
        string file = Path.Combine(Application.temporaryCachePath, "ResMapDict.bytes");
        builder.Save(file);

        ResNameMapper.MapperLoaderInterface loader = ResNameMapper.GetLoadIns();
        Assert.Equal(0, loader.Load(new TextAsset(File.ReadAllBytes(file))));

        ResNameMapper.ResType high = loader.GetResType("prefab/hero/h1", ResNameMapper.ResLod.High);
        Assert.Equal(1, high.Flag);
        Assert.Equal("hero_h1_high", high.AssetBunldeName);
        Assert.Equal("Assets/Hero/H1_high.prefab", high.FilePath);
        Assert.Equal(3, high.clipGroup);
        ResNameMapper.ResType low = loader.GetResType("Prefab/Hero/H1", ResNameMapper.ResLod.Low);
        Assert.Equal("hero_h1_low", low.AssetBunldeName);
        Assert.Equal(2, low.clipGroup);
        // Extreme falls back to Low, then to Universal; Universal ignores the other tables.
        Assert.Equal("hero_h1_low", loader.GetResType("Prefab/Hero/H1", ResNameMapper.ResLod.Extreme).AssetBunldeName);
        Assert.Equal("hero_h1", loader.GetResType("Prefab/Hero/H1", ResNameMapper.ResLod.Universal).AssetBunldeName);
        Assert.Equal("hero_h2_x", loader.GetResType("Prefab/Hero/H2", ResNameMapper.ResLod.Extreme).AssetBunldeName);
        ResNameMapper.ResType none = loader.GetResType("Prefab/Hero/H2", ResNameMapper.ResLod.High);
        Assert.Equal(0, none.Flag);
        Assert.Equal("prefab/hero/h2", none.ResPath);
    }

    private class Picture : NetResMgrProxy.NetResOnFinish
    {
        public bool Done;
        public string Code;
        public Texture2D Tex;
        public object UserData;

        public void OnLoadFinish(string url, string code, Texture2D obj, object userData)
        {
            Done = true;
            Code = code;
            Tex = obj;
            UserData = userData;
        }
    }

    // Serves the shipped skin picture on 127.0.0.1 and counts the requests per path; other paths give 404.
    private sealed class PictureServer : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly byte[] m_png;
        public readonly Dictionary<string, int> Hits = new Dictionary<string, int>();
        public readonly string Root;

        public PictureServer(byte[] png)
        {
            m_png = png;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Root = "http://127.0.0.1:" + port + "/";
            m_listener.Prefixes.Add(Root);
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext ctx = m_listener.GetContext();
                    string path = ctx.Request.Url.AbsolutePath;
                    lock (Hits) Hits[path] = (Hits.ContainsKey(path) ? Hits[path] : 0) + 1;
                    if (path.EndsWith(".png"))
                    {
                        ctx.Response.ContentType = "image/png";
                        ctx.Response.OutputStream.Write(m_png, 0, m_png.Length);
                    }
                    else
                    {
                        ctx.Response.StatusCode = 404;
                    }
                    ctx.Response.Close();
                }
            }
            catch (Exception) { }
        }

        public int HitsOf(string path) { lock (Hits) return Hits.ContainsKey(path) ? Hits[path] : 0; }

        public void Dispose() { m_listener.Close(); }
    }

    // Downloads finish in real time, so frames are run with a short sleep between them.
    private static bool WaitReal(Func<bool> condition)
    {
        DateTime until = DateTime.UtcNow.AddSeconds(10);
        while (!condition())
        {
            if (DateTime.UtcNow > until) return false;
            TestGame.Frames(1);
            Thread.Sleep(2);
        }
        return true;
    }

    [Fact]
    public void PictureByUrlComesFromServerThenMemoryThenDiskCache()
    {
        TestGame.Start();
        NetResMgrImp first = TestGame.Root.GetComponent<NetResMgrImp>();
        using (PictureServer server = new PictureServer(File.ReadAllBytes(Application.streamingAssetsPath + "/Res/skin_1001.bytes")))
        {
            string path = "/head/" + Guid.NewGuid().ToString("N") + ".png";
            string url = server.Root.TrimEnd('/') + path;
            Picture a = new Picture();
            NetResMgrProxy.Res.Load(url, a, "a");
            Assert.True(WaitReal(() => a.Done));
            Assert.Null(a.Code);
            Assert.Equal(8, a.Tex.width);
            Assert.Equal("a", a.UserData);
            Assert.Equal(1, server.HitsOf(path));

            Picture b = new Picture();
            NetResMgrProxy.Res.Load(url, b);
            Assert.False(b.Done);
            Assert.True(TestGame.RunUntil(() => b.Done, 10));
            Assert.Equal(4, b.Tex.height);
            Assert.Equal(1, server.HitsOf(path));
            Assert.Contains(url + "\t", File.ReadAllText(AppMgr.Instance.ExtAssetBunldePath + "urlMap.txt"));

            // A new loader (as after a restart) has an empty memory cache and finds the picture through urlMap.txt.
            GameObject restarted = new GameObject("RestartedNetRes");
            restarted.AddComponent<NetResMgrImp>();
            try
            {
                TestGame.Frames(1);
                Picture c = new Picture();
                NetResMgrProxy.Res.Load(url, c);
                Assert.True(TestGame.RunUntil(() => c.Done, 30));
                Assert.Equal(8, c.Tex.width);
                Assert.Equal(1, server.HitsOf(path));

                // Two callers of one URL while it downloads: one request, both get the picture.
                string path2 = "/head/" + Guid.NewGuid().ToString("N") + ".png";
                Picture d = new Picture(), e = new Picture();
                NetResMgrProxy.NetResCtrl.mImp.Load(server.Root.TrimEnd('/') + path2, d, 1);
                NetResMgrProxy.NetResCtrl.mImp.Load(server.Root.TrimEnd('/') + path2, e, 2);
                Assert.True(WaitReal(() => d.Done && e.Done));
                Assert.NotNull(d.Tex);
                Assert.NotNull(e.Tex);
                Assert.Equal(2, e.UserData);
                Assert.Equal(1, server.HitsOf(path2));

                // A failed download reports its error, and the proxy goes on with the next request.
                Picture missing = new Picture(), after = new Picture();
                NetResMgrProxy.Res.Load(server.Root + "missing", missing, "m");
                NetResMgrProxy.Res.Load(url, after);
                Assert.True(WaitReal(() => missing.Done && after.Done));
                Assert.Equal("404 Not Found", missing.Code);
                Assert.Null(missing.Tex);
                Assert.Equal("m", missing.UserData);
                Assert.NotNull(after.Tex);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(restarted);
                NetResMgrProxy.NetResCtrl.mImp = first;
            }
        }
    }

    [Fact]
    public void PerformanceRanksListedModelsAndEstimatesOthers()
    {
        TestGame.Start();
        string downloaded = Application.persistentDataPath + "/Downloads/Res/android/DeviceRankList.txt";
        try
        {
            SystemInfo.deviceModel = "HUAWEI P9";
            Assert.Equal(2800, new Performance().getRank());
            Directory.CreateDirectory(Path.GetDirectoryName(downloaded));
            File.WriteAllText(downloaded, "HUAWEI P9=3000\n");
            Assert.Equal(3000, new Performance().getRank());
            File.Delete(downloaded);

            SystemInfo.deviceModel = "Unlisted Phone";
            SystemInfo.graphicsDeviceName = "Adreno (TM) 320";
            SystemInfo.graphicsMemorySize = 300;
            int cores = Mathf.Clamp(SystemInfo.processorCount, 1, 12);
            int cpu = (int)(HWInfo.getCpuMaxFre() / 1024 * cores * ((cores + 3f) / (cores + 1f) / 2f));
            int expected = (int)Math.Min(500, HWInfo.getRomTotleMemSize()) + 300 + Math.Min(cpu, 1920 / 2) + 1920;
            Performance perf = new Performance();
            Assert.Equal(expected, perf.getRank());
            Assert.EndsWith(" GPU:1920", perf.getRankInString());

            string[,] gpus = {
                { "PowerVR SGX 544MP4", "3794" }, { "Mali-400 MP", "430" }, { "Mali-T760 MP8", "29333" },
                { "NVIDIA Tegra 3", "1600" }, { "Vivante GC800 G+", "635" }, { "Null Device", "1000" } };
            for (int i = 0; i < gpus.GetLength(0); i++)
            {
                SystemInfo.graphicsDeviceName = gpus[i, 0];
                Assert.EndsWith(" GPU:" + gpus[i, 1], new Performance().getRankInString());
            }
            SystemInfo.graphicsPixelFillrate = 700;
            Assert.EndsWith(" GPU:700", new Performance().getRankInString());
        }
        finally
        {
            File.Delete(downloaded);
            SystemInfo.deviceModel = "PC";
            SystemInfo.graphicsDeviceName = "Null Device";
            SystemInfo.graphicsMemorySize = 0;
            SystemInfo.graphicsPixelFillrate = -1;
        }
    }

    [Fact]
    public void EffectPoolHandsOutFreeOrNewItemsAndTakesThemBack()
    {
        TestGame.Start();
        GameObject host = new GameObject("EffectPools");
        ResPoolForNc pools = host.AddComponent<ResPoolForNc>();
        GameObject scene = new GameObject("Scene");
        GameObject prefab = new GameObject("fx_hit");
        GameObject fading = new GameObject("fx_fade");
        fading.AddComponent<Moba.EffectPlayer>().isFadeOut = true;
        try
        {
            GameObject a = pools.GetRes(prefab, scene.transform);
            Assert.True(ResPoolForNc.FromMe(a));
            Assert.False(ResPoolForNc.FromMe(prefab));
            ResPoolForNc.Resycle(a);
            Assert.False(a.activeSelf);
            Assert.Same(host.transform, a.transform.parent);
            Assert.Same(a, pools.GetRes(prefab, scene.transform));
            Assert.True(a.activeSelf);
            GameObject b = pools.GetRes(prefab, scene.transform);
            Assert.NotSame(a, b);

            // A fading effect stays active for 0.3 s after it is recycled, unless it is asked for again first.
            GameObject f = pools.GetRes(fading, scene.transform);
            ResPoolForNc.Resycle(f);
            Assert.True(f.activeSelf);
            Assert.Same(f, pools.GetRes(fading, scene.transform));
            ResPoolForNc.Resycle(f);
            TestGame.Frames(5);
            Assert.True(f.activeSelf);
            Assert.True(ResPoolForNc.GetItem(f).bUsing);
            TestGame.Frames(6);
            Assert.False(f.activeSelf);
            Assert.False(ResPoolForNc.GetItem(f).bUsing);
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(host);
            UnityEngine.Object.DestroyImmediate(scene);
            UnityEngine.Object.DestroyImmediate(prefab);
            UnityEngine.Object.DestroyImmediate(fading);
        }
    }
}
