/*
 * xUnit tests that drive the game's resource layer inside a stepped game loop and check the
 * results through callbacks, loaded bundles, files and object state. `ResProxy` loads assets from
 * Resources or from asset bundles and keeps bundles alive by named references. `ResNameMapper`
 * writes a name table that its loader reads back. `NetResMgrProxy` fetches pictures by URL through
 * a memory cache and a disk cache. The remaining tests cover the device rank, the effect, marker
 * and UI pools, fading, pausing and darkening, and a slider control. Several tests change shared
 * state (registered resources, files, `SystemInfo`, `mImp`) and undo it in `finally` blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The frame counts in these tests fit a step of about 1/30 s per frame. For example, 15 frames of
/// a 1 s fade must land near half alpha, and 11 frames must pass a 0.3 s delay while 5 frames must
/// not.
/// </summary>
public class ResourceTests
{
    /// <summary>
    /// Records every result a `ResProxy` load reports. Keeping all codes, not just the last, lets a
    /// test see that a callback has arrived at all and how many times it ran.
    /// </summary>
    private class Loaded : ResProxy.OnFinshInterface
    {
        public readonly List<ResProxy.ErrorCode> Codes = new List<ResProxy.ErrorCode>();
        public UnityEngine.Object Obj;
        /// <summary>
        /// The value -1 marks "no callback yet". Once a callback runs, it holds the frame it ran
        /// in, so a test can prove that the callback came in a later frame than the call.
        /// </summary>
        public int Frame = -1;

        public void OnLoadFinish(ResProxy.ErrorCode code, string name, UnityEngine.Object obj)
        {
            Codes.Add(code);
            Obj = obj;
            Frame = Time.frameCount;
        }
    }

    /// <summary>
    /// Reports whether any currently loaded asset bundle has this name. The tests use it to watch
    /// when a bundle is unloaded.
    /// </summary>
    private static bool BundleLoaded(string name)
    {
        return Array.Exists(AssetBundle.GetAllLoadedAssetBundles(), b => b.name == name);
    }

    /// <summary>
    /// Loads an asset registered in Resources, a missing asset and an unmapped text file, then a
    /// bundled texture. With the texture it checks reference counting by ref name, the delayed
    /// unload of uncached bundles, and that a downloaded bundle wins over the shipped one.
    /// </summary>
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
            // The load is asynchronous: no callback has run yet on the calling frame.
            Assert.Empty(panel.Codes);
            Assert.True(TestGame.RunUntil(() => panel.Codes.Count > 0, 10));
            Assert.True(panel.Frame > frame);
            Assert.Equal(ResProxy.ErrorCode.NoError, panel.Codes[0]);
            Assert.Same(prefab, panel.Obj);
            // The synchronous load returns the very same object as the callback delivered.
            Assert.Same(prefab, ResProxy.Res.LoadImediately<GameObject>("UI/ResTestPanel"));

            Loaded missing = new Loaded();
            ResProxy.Res.Load("UI/NoSuchPanel", missing);
            Assert.True(TestGame.RunUntil(() => missing.Codes.Count > 0, 10));
            Assert.Equal(ResProxy.ErrorCode.ResourceNotExists, missing.Codes[0]);
            Assert.Null(missing.Obj);

            // An unmapped name is looked up lower-cased; the file's own name has capitals.
            Loaded rankList = new Loaded();
            ResProxy.Res.Load("DeviceRankList", rankList);
            Assert.True(TestGame.RunUntil(() => rankList.Codes.Count > 0, 10));
            Assert.Equal(ResProxy.ErrorCode.NoError, rankList.Codes[0]);
            Assert.Contains("HUAWEI P9=2800", ((TextAsset)rankList.Obj).text);
        }
        finally
        {
            // Unregisters the panel even when an assertion fails, so that later tests don't find
            // it.
            Resources.Unregister("UI/ResTestPanel");
        }

        // The skin picture is mapped to a bundle: cached under a ref name, the bundle stays until that ref is released.
        Loaded skin = new Loaded();
        // The final argument is the ref name that holds the bundle in the cache; a second ref name
        // is added further down.
        ResProxy.Res.Load<Texture2D>("texture/skin/skin_1001", skin, true, "SkinPanel");
        Assert.True(TestGame.RunUntil(() => skin.Codes.Count > 0, 10));
        Texture2D tex = Assert.IsType<Texture2D>(skin.Obj);
        Assert.Equal(8, tex.width);
        // Texture rows count from the bottom, so `y = height - 1` reads the top-left pixel.
        Assert.Equal(new Color32(200, 0, 0, 255).ToString(), ((Color32)tex.GetPixel(0, tex.height - 1)).ToString());
        Assert.True(BundleLoaded("skin_1001"));
        // The lookup is case-insensitive: different capitals return the same cached texture.
        Assert.Same(tex, ResProxy.Res.LoadImediately<Texture2D>("Texture/Skin/Skin_1001"));
        Loaded shop = new Loaded();
        ResProxy.Res.Load<Texture2D>("texture/skin/skin_1001", shop, true, "ShopPanel");
        Assert.True(TestGame.RunUntil(() => shop.Codes.Count > 0, 10));
        Assert.Same(tex, shop.Obj);
        // 120 frames is longer than the 3 s after which an uncached bundle is dropped, so the
        // bundle still being loaded here is due to the two refs.
        TestGame.Frames(120);
        Assert.True(BundleLoaded("skin_1001"));
        // Releasing one of the two refs must keep the bundle; only the last release unloads it.
        ResProxy.Res.ReleaseCachedAb("SkinPanel");
        Assert.True(BundleLoaded("skin_1001"));
        ResProxy.Res.ReleaseCachedAb("ShopPanel");
        Assert.False(BundleLoaded("skin_1001"));

        // Caching a bundle alone hands the bundle to the callback.
        Loaded cached = new Loaded();
        ResProxy.Res.CacheAssetBundle("skin_1001", cached, "SkinPanel");
        Assert.True(TestGame.RunUntil(() => cached.Codes.Count > 0, 10));
        Assert.Equal(ResProxy.ErrorCode.NoError, cached.Codes[0]);
        // The callback object is the same bundle that `LoadAssetBundleFromCache` returns for that
        // name.
        Assert.Same(ResProxy.Res.LoadAssetBundleFromCache("skin_1001"), cached.Obj);
        ResProxy.Res.ReleaseCachedAb("SkinPanel");
        Assert.False(BundleLoaded("skin_1001"));

        // Without the cache the loader's reference is dropped after the load and the bundle is unloaded 3 s later.
        Loaded again = new Loaded();
        ResProxy.Res.Load("Texture/Skin/Skin_1001", again);
        Assert.True(TestGame.RunUntil(() => again.Codes.Count > 0, 10));
        Assert.IsType<Texture2D>(again.Obj);
        Assert.True(BundleLoaded("skin_1001"));
        // After 60 frames (about 2 s) the bundle is still loaded, and after 120 (about 4 s) it is
        // gone, which brackets the 3 s delay.
        TestGame.Frames(60);
        Assert.True(BundleLoaded("skin_1001"));
        TestGame.Frames(60);
        Assert.False(BundleLoaded("skin_1001"));

        // A downloaded bundle in the external folder is taken before the one shipped inside.
        string downloaded = AppMgr.Instance.ExtAssetBunldePath + "skin_1001.bytes";
        File.WriteAllBytes(downloaded, new Texture2D(2, 2).EncodeToPNG());
        try
        {
            Loaded fresh = new Loaded();
            ResProxy.Res.Load("Texture/Skin/Skin_1001", fresh);
            Assert.True(TestGame.RunUntil(() => fresh.Codes.Count > 0, 10));
            Assert.Equal(2, ((Texture2D)fresh.Obj).width);
        }
        finally
        {
            File.Delete(downloaded);
            // Steps past the 3 s unload delay, so the bundle this load opened does not stay loaded
            // into the next test.
            TestGame.Frames(100);
        }
    }

    /// <summary>
    /// Builds a name table with several detail levels, saves it and reads it back with the loader.
    /// It then checks the case-insensitive lookup, the fallback order between levels and the empty
    /// result.
    /// </summary>
    [Fact]
    public void ResNameMapperBuilderSavesWhatTheLoaderReads()
    {
        ResNameMapper.MapperBuliderInterface builder = ResNameMapper.GetBuilderIns();
        builder.Add("Prefab/Hero/H1", 0, "hero_h1", "Assets/Hero/H1.prefab");
        builder.Add("Prefab/Hero/H1", 0, "hero_h1_high", "Assets/Hero/H1_high.prefab", ResNameMapper.ResLod.High, 3);
        builder.Add("Prefab/Hero/H1", 0, "hero_h1_low", "Assets/Hero/H1_low.prefab", ResNameMapper.ResLod.Low, 2);
        // A second `Low` entry for the same name does not replace the first; the later lookup
        // still returns `hero_h1_low`.
        builder.Add("Prefab/Hero/H1", 0, "ignored", "ignored", ResNameMapper.ResLod.Low);
        builder.Replace("Prefab/Hero/H2", "hero_h2_x", "Assets/Hero/H2_x.prefab", ResNameMapper.ResLod.Extreme);
        string file = Path.Combine(Application.temporaryCachePath, "ResMapDict.bytes");
        builder.Save(file);

        ResNameMapper.MapperLoaderInterface loader = ResNameMapper.GetLoadIns();
        // `Load` returns 0 when it has read the saved table.
        Assert.Equal(0, loader.Load(new TextAsset(File.ReadAllBytes(file))));

        // The name is asked for in lower case while it was added with capitals, so lookups ignore
        // case.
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
        // H2 has only an `Extreme` entry and nothing in `Universal`, so a `High` lookup finds
        // nothing.
        ResNameMapper.ResType none = loader.GetResType("Prefab/Hero/H2", ResNameMapper.ResLod.High);
        Assert.Equal(0, none.Flag);
        // A miss has `Flag` 0 and gives back the asked-for path in lower case.
        Assert.Equal("prefab/hero/h2", none.ResPath);
    }

    /// <summary>
    /// Records the single result of a picture load. `Code` is null on success and holds the error
    /// text on failure.
    /// </summary>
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


    /// <summary>
    /// Loads one URL from a local picture server and checks the server's hit count to tell a real
    /// download from a memory or disk cache hit. It then covers sharing one download between
    /// callers, an HTTP error, a GIF, and a cache entry whose file was deleted.
    /// </summary>
    [Fact]
    public void PictureByUrlComesFromServerThenMemoryThenDiskCache()
    {
        TestGame.Start();
        NetResMgrImp first = TestGame.Root.GetComponent<NetResMgrImp>();
        using (PictureServer server = new PictureServer())
        {
            // A fresh GUID path keeps an older disk cache from answering the first request.
            string path = "/head/" + Guid.NewGuid().ToString("N") + ".png";
            string url = server.Root.TrimEnd('/') + path;
            Picture a = new Picture();
            NetResMgrProxy.Res.Load(url, a, "a");
            // The first load goes over the network, so the test waits in real time rather than for
            // a number of frames.
            Assert.True(TestGame.WaitReal(() => a.Done));
            Assert.Null(a.Code);
            Assert.Equal(8, a.Tex.width);
            Assert.Equal("a", a.UserData);
            // The callback carries back the user data given to `Load`.
            Assert.Equal(1, server.HitsOf(path));

            Picture b = new Picture();
            NetResMgrProxy.Res.Load(url, b);
            // Even when the picture is served from memory, the callback arrives on a later frame,
            // not within `Load`.
            Assert.False(b.Done);
            Assert.True(TestGame.RunUntil(() => b.Done, 10));
            Assert.Equal(4, b.Tex.height);
            // Still one hit, so the second picture came from memory. The test also checks that
            // `urlMap.txt` has a line that starts with the URL and a tab.
            Assert.Equal(1, server.HitsOf(path));
            Assert.Contains(url + "\t", File.ReadAllText(AppMgr.Instance.ExtAssetBunldePath + "urlMap.txt"));

            // A new loader (as after a restart) has an empty memory cache and finds the picture through urlMap.txt.
            GameObject restarted = new GameObject("RestartedNetRes");
            restarted.AddComponent<NetResMgrImp>();
            try
            {
                // One frame lets the new component start up, and the `finally` block later puts
                // the first implementation back into `mImp`.
                TestGame.Frames(1);
                Picture c = new Picture();
                NetResMgrProxy.Res.Load(url, c);
                Assert.True(TestGame.RunUntil(() => c.Done, 30));
                Assert.Equal(8, c.Tex.width);
                // Still one hit, so the new loader read the picture from the disk cache via
                // `urlMap.txt`.
                Assert.Equal(1, server.HitsOf(path));

                // Two callers of one URL while it downloads: one request, both get the picture.
                string path2 = "/head/" + Guid.NewGuid().ToString("N") + ".png";
                Picture d = new Picture(), e = new Picture();
                // Calls `mImp.Load` directly, so the two loads use separate user data (1 and 2)
                // while sharing one download.
                NetResMgrProxy.NetResCtrl.mImp.Load(server.Root.TrimEnd('/') + path2, d, 1);
                NetResMgrProxy.NetResCtrl.mImp.Load(server.Root.TrimEnd('/') + path2, e, 2);
                Assert.True(TestGame.WaitReal(() => d.Done && e.Done));
                Assert.NotNull(d.Tex);
                Assert.NotNull(e.Tex);
                Assert.Equal(2, e.UserData);
                Assert.Equal(1, server.HitsOf(path2));

                // A failed download reports its error, and the proxy goes on with the next request.
                Picture missing = new Picture(), after = new Picture();
                // `Root` ends in a slash here, so no extra separator is added before `missing`.
                NetResMgrProxy.Res.Load(server.Root + "missing", missing, "m");
                NetResMgrProxy.Res.Load(url, after);
                Assert.True(TestGame.WaitReal(() => missing.Done && after.Done));
                // The HTTP status text becomes the error code, and the user data still comes back.
                Assert.Equal("404 Not Found", missing.Code);
                Assert.Null(missing.Tex);
                Assert.Equal("m", missing.UserData);
                Assert.NotNull(after.Tex);

                // A GIF is kept in the disk cache as a PNG of its first frame.
                Picture gif = new Picture();
                NetResMgrProxy.Res.Load(server.Root + "anim/" + Guid.NewGuid().ToString("N") + ".gif", gif);
                Assert.True(TestGame.WaitReal(() => gif.Done));
                Assert.Equal(3, gif.Tex.width);
                Assert.Equal(Color.blue, gif.Tex.GetPixel(0, 1));
                Assert.Equal(Color.red, gif.Tex.GetPixel(1, 1));
                Assert.Equal(Color.blue, gif.Tex.GetPixel(2, 0));

                // A cached picture whose file is gone reports an error, and local loads go on.
                NetResMgrImp.EnableMemoryCache(false);
                // Each `urlMap.txt` line is `url<TAB>name`. The second field names the file under
                // `Cache/` that this test deletes.
                string index = File.ReadAllLines(AppMgr.Instance.ExtAssetBunldePath + "urlMap.txt").First(l => l.StartsWith(url + "\t")).Split('\t')[1];
                File.Delete(AppMgr.Instance.ExtAssetBunldePath + "Cache/" + index);
                Picture gone = new Picture(), next = new Picture();
                NetResMgrProxy.Res.Load(url, gone);
                NetResMgrProxy.Res.Load(server.Root.TrimEnd('/') + path2, next);
                Assert.True(TestGame.WaitReal(() => gone.Done && next.Done));
                // The load whose file was deleted gets no texture, while the other URL still
                // loads.
                Assert.Null(gone.Tex);
                Assert.NotNull(next.Tex);
            }
            finally
            {
                NetResMgrImp.EnableMemoryCache(true);
                UnityEngine.Object.DestroyImmediate(restarted);
                // Restores the original implementation and removes `urlMap.txt`, so other tests
                // start with an empty URL map.
                NetResMgrProxy.NetResCtrl.mImp = first;
                File.Delete(AppMgr.Instance.ExtAssetBunldePath + "urlMap.txt");
            }
        }
    }

    /// <summary>
    /// Names that are not URLs are loaded as pictures shipped with the game. A null name gives a
    /// 16-pixel default picture, "7" gives an 8-pixel red picture, and an unknown number fails with
    /// a file error.
    /// </summary>
    [Fact]
    public void NamesThatAreNoUrlLoadBundledHeadPictures()
    {
        TestGame.Start();
        Picture none = new Picture(), npc = new Picture(), missing = new Picture();
        NetResMgrProxy.Res.Load(null, none);
        NetResMgrProxy.Res.Load("7", npc);
        NetResMgrProxy.Res.Load("99", missing);
        Assert.True(TestGame.RunUntil(() => none.Done && npc.Done && missing.Done, 30));
        // The default picture's left and right halves have different colours. The checks allow a
        // colour range rather than exact values.
        Assert.Equal(16, none.Tex.width);
        Color left = none.Tex.GetPixel(2, 4), right = none.Tex.GetPixel(13, 4);
        Assert.True(left.g > 0.5f && left.r < 0.2f && right.r > 0.8f && right.b > 0.8f);
        Color red = npc.Tex.GetPixel(4, 4);
        Assert.Equal(8, npc.Tex.height);
        Assert.True(red.r > 0.7f && red.g < 0.2f);
        Assert.StartsWith("Couldn't open file", missing.Code);
        Assert.Null(missing.Tex);
    }

    /// <summary>
    /// A device model found in the rank list gets its listed score, and a downloaded list overrides
    /// the shipped one. Any other model is scored as the sum of four parts (SM, GM, CPU, GPU) from
    /// faked `SystemInfo` values.
    /// </summary>
    [Fact]
    public void PerformanceRanksListedModelsAndEstimatesOthers()
    {
        TestGame.Start();
        // The downloaded list lives under the persistent data path and is removed in `finally`,
        // even on failure.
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
            // An unknown GPU filling 1 pixel caps the CPU part at 0; this machine's memory passes the 500 cap.
            SystemInfo.graphicsDeviceName = "Unknown GPU";
            SystemInfo.graphicsPixelFillrate = 1;
            SystemInfo.graphicsMemorySize = 700;
            Assert.Equal(500 + 500 + 0 + 1, new Performance().getRank());
            // Graphics memory counts up to 500: 700 gives 500 and 300 gives 300.
            SystemInfo.graphicsMemorySize = 300;
            Performance perf = new Performance();
            Assert.Equal(500 + 300 + 0 + 1, perf.getRank());
            Assert.Equal("SM:500 GM:300 CPU:0 GPU:1", perf.getRankInString());
            // With a fill rate of -1, the GPU part comes from a table lookup by device name, and
            // this name scores 1920.
            SystemInfo.graphicsPixelFillrate = -1;
            SystemInfo.graphicsDeviceName = "Adreno (TM) 320";
            Assert.EndsWith(" GPU:1920", new Performance().getRankInString());
            // Sets the private static `maxFre` by reflection to raise the CPU part. That part then
            // reaches 1920 / 2 = 960, the same half-of-GPU bound that makes 1 / 2 = 0 above.
            typeof(HWInfo).GetField("maxFre", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 10000000);
            Assert.Equal(500 + 300 + 1920 / 2 + 1920, new Performance().getRank());
            // Resets `maxFre` to 0, so later rank checks see the CPU part at its start value
            // again.
            typeof(HWInfo).GetField("maxFre", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0);

            // Pairs of device names and the GPU score expected from the lookup table. The last
            // name is the default device and scores 1000.
            string[,] gpus = {
                { "PowerVR SGX 544MP4", "3794" }, { "Mali-400 MP", "430" }, { "Mali-T760 MP8", "29333" },
                { "NVIDIA Tegra 3", "1600" }, { "Vivante GC800 G+", "635" }, { "Null Device", "1000" } };
            for (int i = 0; i < gpus.GetLength(0); i++)
            {
                SystemInfo.graphicsDeviceName = gpus[i, 0];
                Assert.EndsWith(" GPU:" + gpus[i, 1], new Performance().getRankInString());
            }
            // A positive fill rate is used as the GPU part in place of the name lookup.
            SystemInfo.graphicsPixelFillrate = 700;
            Assert.EndsWith(" GPU:700", new Performance().getRankInString());
        }
        finally
        {
            File.Delete(downloaded);
            // Puts the faked hardware values back to the defaults the other tests expect.
            SystemInfo.deviceModel = "PC";
            SystemInfo.graphicsDeviceName = "Null Device";
            SystemInfo.graphicsMemorySize = 0;
            SystemInfo.graphicsPixelFillrate = -1;
        }
    }

    /// <summary>
    /// Adds a pool item that starts out in use, with its effect player set to fade out or not.
    /// </summary>
    private static PoolResItem PoolItem(PoolRes pool, string name, bool fading)
    {
        PoolResItem item = new PoolResItem();
        item.obj = new GameObject(name);
        item.effectPlayer = item.obj.AddComponent<Moba.EffectPlayer>();
        item.effectPlayer.isFadeOut = fading;
        item.effectPlayer.isInUseCut = true;
        item.bUsing = true;
        pool.Add(item);
        return item;
    }

    /// <summary>
    /// Checks that the pool hands out only free items, takes back its own objects, and ignores an
    /// unknown one. It also checks that a fading item stays active and in use until its fade delay
    /// has passed.
    /// </summary>
    [Fact]
    public void EffectPoolHandsOutFreeItemsAndTakesThemBack()
    {
        TestGame.Start();
        Transform root = ResPoolForNc.instanse.effectRootTrans;
        Assert.Same(TestGame.Root.transform, root);
        PoolRes pool = new PoolRes();
        PoolResItem a = PoolItem(pool, "fx_hit", false);
        PoolResItem f = PoolItem(pool, "fx_fade", true);
        GameObject unknown = new GameObject("fx_other");
        try
        {
            // Both items start in use, so nothing is free.
            Assert.Null(pool.FindAvalable());
            Assert.False(ResPoolForNc.FromMe(a.obj));
            int cntInUse = 1;
            pool.ResycleItem(a.obj, ref cntInUse);
            pool.ResycleItem(unknown, ref cntInUse);
            // The counter went from 1 to 0 for `a`, and recycling the unknown object left it at 0.
            Assert.Equal(0, cntInUse);
            Assert.False(a.obj.activeSelf);
            Assert.Same(root, a.obj.transform.parent);
            // The recycled item is inactive and moved under the effect root. Handing it out again
            // marks it in use, so the count is back at 2.
            Assert.Same(a, pool.FindAvalable());
            Assert.Equal(2, pool.CoutInUsed());

            // A fading effect stays active for 0.3 s after it is recycled, unless it is asked for again first.
            pool.ResycleItem(f.obj, ref cntInUse);
            Assert.True(f.obj.activeSelf);
            Assert.Same(f, pool.FindAvalable());
            pool.ResycleItem(f.obj, ref cntInUse);
            // 5 frames (about 0.17 s) is within the 0.3 s fade, and 11 frames (about 0.37 s) is
            // past it. After that only `a` is still in use.
            TestGame.Frames(5);
            Assert.True(f.obj.activeSelf);
            Assert.True(f.bUsing);
            TestGame.Frames(6);
            Assert.False(f.obj.activeSelf);
            Assert.False(f.bUsing);
            Assert.Equal(1, pool.CoutInUsed());
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(a.obj);
            UnityEngine.Object.DestroyImmediate(f.obj);
            UnityEngine.Object.DestroyImmediate(unknown);
        }
    }

    /// <summary>
    /// Pre-creates two markers, reuses freed ones, destroys an extra marker when it is freed, and
    /// checks that a marker fetched with auto free returns to the pool one second after it became
    /// active.
    /// </summary>
    [Fact]
    public void MiniMapPoolFetchesAndFreesMarkersAndAutoFreesAfterTheirTime()
    {
        TestGame.Start();
        Moba.MiniMapResPool pool = new Moba.MiniMapResPool();
        GameObject prefab = new GameObject("marker");
        prefab.AddComponent<Moba.MiniMapPoint>();
        GameObject root = new GameObject("MiniMap");
        try
        {
            pool.PreCreateRes(prefab, root.transform, 2);
            Assert.Equal(2, root.transform.childCount);
            // Fetched markers come back inactive, and the pool finds their `MiniMapPoint`
            // component.
            GameObject m = pool.FetchAndCreateRes(prefab);
            Assert.False(m.activeSelf);
            Assert.NotNull(pool.GetComponent(m));
            pool.FreeRes(m);
            Assert.Same(m, pool.FetchAndCreateRes(prefab));
            GameObject other = pool.FetchAndCreateRes(prefab);
            GameObject extra = pool.FetchAndCreateRes(prefab, root.transform);
            Assert.Equal(3, root.transform.childCount);
            // Freeing the third marker destroys it instead of keeping it. The object is gone only
            // after a frame, because Unity defers `Destroy` to the end of the frame.
            pool.FreeRes(extra);
            TestGame.Frames(1);
            Assert.True(extra == null);
            Assert.Equal(2, root.transform.childCount);

            // Fetched with auto free: once active it goes back to the pool after its duration.
            pool.FreeRes(m);
            GameObject timed = pool.FetchAndCreateRes(prefab, null, true, 1f);
            Assert.Same(m, timed);
            timed.SetActive(true);
            // 25 frames (about 0.83 s) is under the 1 s duration and 35 frames (about 1.17 s) is
            // over it. The timed marker is then fetched again as the free one.
            TestGame.Frames(25);
            Assert.True(timed.activeSelf);
            TestGame.Frames(10);
            Assert.False(timed.activeSelf);
            Assert.Same(timed, pool.FetchAndCreateRes(prefab));
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(root);
            UnityEngine.Object.DestroyImmediate(prefab);
        }
    }

    /// <summary>
    /// Checks that UI effects are instantiated under a panel, taken back under the manager and
    /// handed out again. An object the manager did not create is destroyed, and an effect with a
    /// delayed recycle returns to the pool after its delay.
    /// </summary>
    [Fact]
    public void UIEffectsAreHandedOutTakenBackAndRecycledAfterTheirDelay()
    {
        TestGame.Start();
        UIEffectManager manager = UIEffectManager.Instance;
        Assert.Same(TestGame.Root, manager.gameObject);
        GameObject panel = new GameObject("Panel");
        GameObject pre = new GameObject("fx_ui_star");
        GameObject delayed = new GameObject("fx_ui_flash");
        delayed.AddComponent<Assets.Script.SystemUI.UIEffect.UIEffectDelayRecycle>().delayTime = 0.5f;
        delayed.SetActive(false);
        try
        {
            GameObject inst = manager.Get(pre, panel);
            Assert.Same(panel.transform, inst.transform.parent);
            GameObject kept = inst;
            // `Push` takes the object by ref and clears the caller's variable, so the caller
            // cannot keep using a pooled object.
            manager.Push(ref inst);
            Assert.Null(inst);
            Assert.False(kept.activeSelf);
            Assert.Same(manager.transform, kept.transform.parent);
            Assert.Same(kept, manager.Get(pre, panel));
            Assert.True(kept.activeSelf);
            // Without a parent, `Get` returns null.
            Assert.Null(manager.Get(pre, null));

            GameObject stranger = new GameObject("stranger");
            GameObject strangerRef = stranger;
            manager.Push(ref stranger);
            // The unknown object is destroyed, which takes effect after a frame.
            TestGame.Frames(1);
            Assert.True(strangerRef == null);

            GameObject flash = manager.Get(delayed, panel);
            // 10 frames (about 0.33 s) is under the 0.5 s delay and 20 frames (about 0.67 s) is
            // over it. Afterwards the effect is back under the manager and is reused by the next
            // `Get`.
            TestGame.Frames(10);
            Assert.True(flash.activeSelf);
            TestGame.Frames(10);
            Assert.False(flash.activeSelf);
            Assert.Same(manager.transform, flash.transform.parent);
            Assert.Same(flash, manager.Get(delayed, panel));
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(panel);
            UnityEngine.Object.DestroyImmediate(pre);
            UnityEngine.Object.DestroyImmediate(delayed);
        }
    }

    /// <summary>
    /// Loading an effect onto a parent clones it from Resources under that parent. A second load
    /// replaces the earlier clone, and a missing effect adds nothing.
    /// </summary>
    [Fact]
    public void LoadEffectReplacesAnEarlierClone()
    {
        TestGame.Start();
        GameObject prefab = new GameObject("fx_levelup");
        Resources.Register("Prefab/ui/effects/fx_levelup", prefab);
        GameObject parent = new GameObject("HeroIcon");
        try
        {
            JALBEREN.EffectInterface.LoadEffect(parent, "fx_levelup");
            Transform first = parent.transform.FindChild("fx_levelup(Clone)");
            Assert.True(first.gameObject.activeSelf);
            // The first clone is destroyed when the second one is added, which takes effect after
            // a frame. One child remains.
            JALBEREN.EffectInterface.LoadEffect(parent, "fx_levelup");
            TestGame.Frames(1);
            Assert.True(first == null);
            Assert.Equal(1, parent.transform.childCount);
            Assert.Equal("fx_levelup(Clone)", parent.transform.GetChild(0).name);
            JALBEREN.EffectInterface.LoadEffect(parent, "fx_missing");
            Assert.Equal(1, parent.transform.childCount);
        }
        finally
        {
            Resources.Unregister("Prefab/ui/effects/fx_levelup");
            UnityEngine.Object.DestroyImmediate(parent);
            UnityEngine.Object.DestroyImmediate(prefab);
        }
    }

    /// <summary>
    /// Gives the object a renderer with alpha 1. It returns `materials[0]` because reading
    /// `materials` makes the renderer its own instance of the material, and the tests must read
    /// that instance.
    /// </summary>
    private static Material Fadeable(GameObject go)
    {
        Material mat = new Material(Shader.Find("Moba/Charater-Low Quality"));
        mat.SetFloat("_AlphaCtrl", 1f);
        go.AddComponent<MeshRenderer>().sharedMaterials = new Material[] { mat };
        return go.GetComponent<Renderer>().materials[0];
    }

    /// <summary>
    /// `DestroyObject` switches the shader to its transparent variant, lowers alpha over the given
    /// time and then destroys the object. `FadeOutObject` lowers alpha the same way but keeps the
    /// object.
    /// </summary>
    [Fact]
    public void FadeoutManagerFadesOverFramesThenDestroysOrKeeps()
    {
        TestGame.Start();
        FadeoutManager fader = FadeoutManager.Instance;
        Assert.Same(TestGame.Root, fader.gameObject);

        GameObject corpse = new GameObject("corpse");
        Material mat = Fadeable(corpse);
        fader.DestroyObject(corpse, 1f);
        Assert.Equal("Moba/Charater-Low Quality-Transparent", mat.shader.name);
        // After 15 of the 30 frames in 1 s, alpha is near 0.5 and the object still exists. After
        // 35 frames, alpha is 0 and the object is destroyed.
        TestGame.Frames(15);
        Assert.InRange(mat.GetFloat("_AlphaCtrl"), 0.45f, 0.55f);
        Assert.True(corpse != null);
        TestGame.Frames(20);
        Assert.Equal(0f, mat.GetFloat("_AlphaCtrl"));
        Assert.True(corpse == null);

        GameObject kept = new GameObject("kept");
        Material keptMat = Fadeable(kept);
        // 25 frames is past the 0.5 s fade, and the object is still there and active.
        fader.FadeOutObject(kept, 0.5f);
        TestGame.Frames(25);
        Assert.Equal(0f, keptMat.GetFloat("_AlphaCtrl"));
        Assert.True(kept != null && kept.activeSelf);
        UnityEngine.Object.DestroyImmediate(kept);
    }

    /// <summary>
    /// Checks that the extension methods pause and resume the animation, particles and curve
    /// animation of a whole hierarchy, and that they darken UI colours and material values. Setting
    /// gray is idempotent, and the single-object darkening only affects skins tagged `ActorMesh`.
    /// </summary>
    [Fact]
    public void PauseEffectPausesResumesDarkensAndGreys()
    {
        TestGame.Start();
        GameObject fx = new GameObject("fx_skill");
        GameObject child = new GameObject("child");
        child.transform.parent = fx.transform;
        Animation anim = child.AddComponent<Animation>();
        anim.AddClip(new AnimationClip { name = "spin" }, "spin");
        anim.Play("spin");
        ParticleSystem ps = child.AddComponent<ParticleSystem>();
        ps.Play();
        NcCurveAnimation curve = child.AddComponent<NcCurveAnimation>();
        Material mat = Fadeable(child);
        UITexture icon = fx.AddComponent<UITexture>();
        UISprite sprite = child.AddComponent<UISprite>();
        try
        {
            fx.PauseGameObject();
            Assert.Equal(0f, anim["spin"].speed);
            Assert.True(ps.isPaused);
            Assert.True(curve.IsAnimationPaused());
            // After resume the animation speed is 1 and the curve animation moves forward again
            // over the next frames.
            fx.ResumeGameObject(2f);
            Assert.Equal(1f, anim["spin"].speed);
            Assert.True(ps.isPlaying);
            Assert.False(curve.IsAnimationPaused());
            float resumedAt = curve.GetAnimationTime();
            TestGame.Frames(3);
            Assert.True(curve.GetAnimationTime() > resumedAt);

            fx.DarkenGameObject(0.5f);
            Assert.Equal(new Color(0.5f, 0.5f, 0.5f), icon.color);
            Assert.Equal(0.5f, mat.GetFloat("_DarkenDegree"));

            // Turning gray on twice leaves a single `GRAY_ON` keyword, and turning it off clears
            // all keywords.
            fx.MakeGray(true);
            fx.MakeGray(true);
            Assert.True(sprite.Gray);
            Assert.Equal(new[] { "GRAY_ON" }, mat.shaderKeywords);
            fx.MakeGray(false);
            Assert.False(sprite.Gray);
            Assert.Empty(mat.shaderKeywords);

            // Only skins tagged ActorMesh are darkened.
            GameObject actor = new GameObject("actor");
            GameObject body = new GameObject("body");
            GameObject weapon = new GameObject("weapon");
            body.transform.parent = actor.transform;
            weapon.transform.parent = actor.transform;
            body.tag = "ActorMesh";
            Material bodyMat = new Material(Shader.Find("Moba/Charater-Low Quality"));
            Material weaponMat = new Material(Shader.Find("Moba/Charater-Low Quality"));
            body.AddComponent<SkinnedMeshRenderer>().sharedMaterials = new[] { bodyMat };
            weapon.AddComponent<SkinnedMeshRenderer>().sharedMaterials = new[] { weaponMat };
            MaterialTransform mt = body.AddComponent<MaterialTransform>();
            // The tagged body gets 0.3 both on its material and on its `MaterialTransform`, while
            // the untagged weapon's material is left without the property.
            actor.DarkenSingleGameObject(0.3f, true);
            Assert.Equal(0.3f, bodyMat.GetFloat("_DarkenDegree"));
            Assert.False(weaponMat.HasProperty("_DarkenDegree"));
            Assert.Equal(0.3f, mt.darkenDegree);
            UnityEngine.Object.DestroyImmediate(actor);
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(fx);
        }
    }
    /// <summary>
    /// Checks that skin textures arrive asynchronously on the first request and that both loaders
    /// share one texture. It then steps a slider by clicks and by holding the plus button.
    /// </summary>
    [Fact]
    public void SkinResMgrLoadsThroughItemResMgrAndSliderStepsItsNumber()
    {
        TestGame.Start();
        List<Texture> got = new List<Texture>();
        SkinResMgr.LoadSkinRes("Texture/Skin/Skin_1001", t => got.Add(t));
        SkinResMgr.LoadBigSkin("Texture/Skin/Skin_1001", t => got.Add(t));
        Assert.Empty(got);
        Assert.True(TestGame.RunUntil(() => got.Count == 2, 10));
        Assert.Equal(8, got[0].width);
        Assert.Same(got[0], got[1]);
        // The texture is cached by now, so the callback has already run when the next line reads
        // `got[2]`.
        SkinResMgr.LoadSkinRes("Texture/Skin/Skin_1001", t => got.Add(t));
        Assert.Same(got[0], got[2]);

        GameObject panel = new GameObject("SliderPanel");
        SliderCtrl slider = panel.AddComponent<SliderCtrl>();
        slider.Slider = panel.AddComponent<UISlider>();
        slider.Add = new GameObject("Add");
        slider.Sub = new GameObject("Sub");
        slider.Add.transform.parent = panel.transform;
        slider.Sub.transform.parent = panel.transform;
        List<uint> values = new List<uint>();
        try
        {
            // Lets a frame pass after adding the components, before `OnShow` is called.
            TestGame.Frames(1);
            // The slider position is current value / 4, so value 2 shows as 0.5, value 3 as 0.75,
            // value 4 as 1 and value 1 as 0.25.
            slider.OnShow(new SliderCtrl.SliderParam(1, 2, 4, v => values.Add(v)));
            Assert.Equal(0.5f, slider.Slider.value);
            slider.Add.SendMessage("OnClick");
            Assert.Equal(3u, slider.GetCurrentValue());
            Assert.Equal(0.75f, slider.Slider.value);
            slider.Add.SendMessage("OnClick");
            slider.Add.SendMessage("OnClick");
            Assert.Equal(4u, slider.GetCurrentValue());
            Assert.Equal(1f, slider.Slider.value);
            for (int i = 0; i < 4; i++) slider.Sub.SendMessage("OnClick");
            Assert.Equal(1u, slider.GetCurrentValue());
            Assert.Equal(0.25f, slider.Slider.value);
            // The callback reports the start value 2 and then 3, 4, 3, 2, 1. The click at the top
            // (4) and the fourth minus click at the bottom (1) report nothing, because the value
            // stays within 1 to 4.
            Assert.Equal(new uint[] { 2, 3, 4, 3, 2, 1 }, values.ToArray());

            // Held down, the plus button steps the slider by 0.1 every 0.2 s.
            slider.Add.SendMessage("OnPress", true);
            // 9 frames (about 0.3 s) gives one step of 0.1 from 0.25, and 15 frames (about 0.5 s)
            // gives two steps. After the button is released, 14 more frames change nothing, and
            // the value still reads 1.
            TestGame.Frames(9);
            Assert.Equal(0.35f, slider.Slider.value, 3);
            TestGame.Frames(6);
            Assert.Equal(0.45f, slider.Slider.value, 3);
            slider.Add.SendMessage("OnPress", false);
            TestGame.Frames(14);
            Assert.Equal(0.45f, slider.Slider.value, 3);
            Assert.Equal(1u, slider.GetCurrentValue());

            // With no change callback, a drag still sets the value.
            slider.OnShow(new SliderCtrl.SliderParam(1, 2, 4));
            // Without a callback, setting the slider to 0.75 gives 0.75 × 4 = 3.
            slider.Slider.value = 0.75f;
            Assert.Equal(3u, slider.GetCurrentValue());
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(panel);
        }
    }
}
