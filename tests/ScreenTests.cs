using System;
using System.Collections.Generic;
using JALBEREN;
using UnityEngine;
using Xunit;

public class ScreenTests : IDisposable
{
    private readonly List<string> m_paths = new List<string>();
    private readonly List<string> m_log = new List<string>();

    public ScreenTests()
    {
        TestGame.Start();
        if (ResProxy.Res == null)
        {
            ResProxy.Res = new TestRes();
        }
        Application.logMessageReceived += OnLog;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        foreach (string path in m_paths)
        {
            Resources.Unregister(path);
        }
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        m_log.Add(condition);
    }

    // A prefab tree: an inactive root, as an asset is, with the given components.
    private GameObject Prefab(string path, params Type[] components)
    {
        GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        go.SetActive(false);
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        Resources.Register(path, go);
        m_paths.Add(path);
        return go;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    [Fact]
    public void MailBoxEntryOpensMoneyAndMailBoxAndExitClosesThem()
    {
        Prefab(MobaSystemUI.UI_MoneyPrefabPath);
        Prefab(MobaSystemUI.UI_MailBoxPrefabPath);

        UIEntryMgr.Instance.Entry(UIEntryFun.MAILBOX_ENTRY, null);
        Assert.IsType<MailBoxEntryLogic>(UIEntryMgr.Instance.CurrentEntryLogic);
        GameObject mailBox = UIManager.Instance.GetInterface("UI_MailBox");
        Assert.True(mailBox.activeSelf);
        Assert.True(UIManager.Instance.GetInterface("Money").activeSelf);
        Assert.Equal(UIManager.Instance.transform, mailBox.transform.parent);

        UIEntryMgr.Instance.Exit();
        Assert.Null(UIEntryMgr.Instance.CurrentEntryLogic);
        Assert.Null(UIManager.Instance.GetInterface("UI_MailBox"));
        Assert.False(UIManager.Instance.GetInterface("Money").activeSelf);
        UIManager.Instance.DestroyInterface("Money");
    }

    [Fact]
    public void HiddenEntryIsShownAgainAndMissingScreensAreLogged()
    {
        Prefab(MobaSystemUI.UI_MoneyPrefabPath);
        Prefab(MobaSystemUI.UI_MailBoxPrefabPath);
        UIEntryMgr.Instance.Entry(UIEntryFun.MAILBOX_ENTRY, null);
        GameObject mailBox = UIManager.Instance.GetInterface("UI_MailBox");
        UIEntryMgr.Instance.Hide();
        Assert.False(mailBox.activeSelf);
        UIEntryMgr.Instance.CurrentEntryLogic.Entry();
        Assert.Same(mailBox, UIManager.Instance.GetInterface("UI_MailBox"));
        Assert.True(mailBox.activeSelf);
        UIEntryMgr.Instance.Exit(true);

        UIManager.Instance.EnableInterface(MobaSystemUI.UI_MailRewardTips);
        UIManager.Instance.EnableInterface("NoSuchScreen");
        Assert.Null(UIManager.Instance.GetInterface(MobaSystemUI.UI_MailRewardTips));
        Assert.Contains(m_log, l => l.Contains("prefab not found: " + MobaSystemUI.UI_MailRewardTipsPrefabPath));
        Assert.Contains(m_log, l => l.Contains("no interface registered as NoSuchScreen"));
        UIManager.Instance.DestroyInterface("Money");
    }

    [Fact]
    public void ExceptionShowShowsLogAndStackAndCloses()
    {
        GameObject prefab = Prefab(MobaSystemUI.UI_ExpcetionPrefabPath, typeof(ExceptionShowUI));
        prefab.GetComponent<ExceptionShowUI>().mTextLab = Child(prefab, "Text").AddComponent<UILabel>();

        ExceptionShowUI.Show("NullReferenceException", "at Foo.Bar()");
        TestGame.Frames(1);
        GameObject screen = UIManager.Instance.GetInterface("ExceptionShow");
        Assert.Equal("NullReferenceException\nat Foo.Bar()", screen.GetComponent<ExceptionShowUI>().mTextLab.text);

        screen.GetComponent<ExceptionShowUI>().OnClickClose();
        Assert.Null(UIManager.Instance.GetInterface("ExceptionShow"));
    }

    [Fact]
    public void TabButtonSwitchesBetweenSelectedAndNormalLook()
    {
        GameObject go = new GameObject("Tab");
        TabButtonCtrl tab = go.AddComponent<TabButtonCtrl>();
        UIButton button = go.AddComponent<UIButton>();
        tab.sTxt = Child(go, "Selected");
        tab.uTxt = Child(go, "Normal");
        tab.colorText = Child(go, "Label").AddComponent<UILabel>();
        tab.selColor = Color.yellow;
        tab.normalColor = Color.grey;

        tab.Select(true);
        Assert.Equal(UIButtonColor.State.Pressed, button.state);
        Assert.True(tab.sTxt.activeSelf);
        Assert.False(tab.uTxt.activeSelf);
        Assert.Equal(Color.yellow, tab.colorText.color);
        Assert.True(tab.selected);

        tab.Select(false);
        Assert.Equal(UIButtonColor.State.Normal, button.state);
        Assert.False(tab.sTxt.activeSelf);
        Assert.True(tab.uTxt.activeSelf);
        Assert.Equal(Color.grey, tab.colorText.color);
        Assert.False(tab.selected);
        UnityEngine.Object.Destroy(go);
    }

    // Loads through Resources until the resource manager joins the start.
    private class TestRes : ResProxy.ResMgrInterface
    {
        public void Init() { }
        public void Load(string Name, ResProxy.OnFinshInterface WhoLoad) { WhoLoad.OnLoadFinish(ResProxy.ErrorCode.NoError, Name, Resources.Load(Name)); }
        public void Load(string KeyName, ResProxy.OnFinshInterface WhoLoad, bool bCacheAb, string strRefName) { Load(KeyName, WhoLoad); }
        public void Load<T>(string Name, ResProxy.OnFinshInterface WhoLoad) where T : UnityEngine.Object { Load(Name, WhoLoad); }
        public void Load<T>(string KeyName, ResProxy.OnFinshInterface WhoLoad, bool bCacheAb, string strRefAbName) where T : UnityEngine.Object { Load(KeyName, WhoLoad); }
        public T LoadImediately<T>(string KeyName) where T : UnityEngine.Object { return Resources.Load(KeyName) as T; }
        public ResProxy.AsycLoadRequest LoadByRequest(string strKeyName) { ResProxy.AsycLoadRequest r = new ResProxy.AsycLoadRequest(); Load(strKeyName, r); return r; }
        public ResProxy.AsycLoadRequest LoadByRequest(string strKeyName, bool bCacheAb, string strRefName) { return LoadByRequest(strKeyName); }
        public void LoadFromAssetBundle(string AssetBundleName, string ResName, string FilePath, ResProxy.OnFinshInterface WhoLoad) { Load(ResName, WhoLoad); }
        public void CacheAssetBundle(string AssetBundleName, ResProxy.OnFinshInterface WhoLoad, string strRefAbName) { }
        public AssetBundle LoadAssetBundleFromCache(string AssetBunldeName) { return null; }
        public void SetLOD(int lod) { }
        public int GetLOD() { return 0; }
        public void SetTestResName(string resName) { }
        public void UnloadUnusedAssets() { }
        public void ReleaseCachedAb(string strRefName) { }
    }
}
