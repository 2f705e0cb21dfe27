using System;
using System.Collections.Generic;
using System.IO;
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
}
