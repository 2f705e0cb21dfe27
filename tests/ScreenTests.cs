/*
 * Tests for the game's mailbox, red-dot, exception and tab screens, run against an in-process game
 * started by TestGame and a simulated GameServer. Each test registers hand-built prefab trees
 * under resource paths and drives screens through UIEntryMgr and UIManager. It then advances
 * frames until the server's per-message handled counter rises past a value read beforehand. The
 * counters only grow, so tests compare against a baseline rather than an absolute number. The
 * constructor starts the game and captures log messages into m_log; Dispose closes screens,
 * unregisters every prefab path and destroys the temporary objects each test recorded.
 */
using System;
using System.Collections.Generic;
using DataCenter;
using JALBEREN;
using MOBAProtocol;
using UnityEngine;
using Xunit;

public class ScreenTests : IDisposable
{
    /// <summary>
    /// Every resource path registered through Prefab, so Dispose can unregister it and a later test
    /// does not find this test's tree.
    /// </summary>
    private readonly List<string> m_paths = new List<string>();
    /// <summary>
    /// Only the message text of each log entry received since construction; tests search it with
    /// substring matches.
    /// </summary>
    private readonly List<string> m_log = new List<string>();
    /// <summary>
    /// Objects Dispose destroys: prefab roots, row templates, the shared item template and the
    /// red-dot object.
    /// </summary>
    private readonly List<GameObject> m_temps = new List<GameObject>();

    public ScreenTests()
    {
        TestGame.Start();
        // The log event is static, so this handler stays attached until Dispose removes it.
        Application.logMessageReceived += OnLog;
    }

    public void Dispose()
    {
        // Unhooked first, so messages logged while the screens below are torn down are not
        // recorded.
        Application.logMessageReceived -= OnLog;
        UIEntryMgr.Instance.Exit(true);
        // Money is destroyed explicitly because the first test shows that exiting an entry only
        // deactivates it.
        UIManager.Instance.DestroyInterface("Money");
        foreach (string path in m_paths)
        {
            Resources.Unregister(path);
        }
        foreach (GameObject go in m_temps)
        {
            // Object.Destroy is deferred by the engine to the end of the current frame.
            UnityEngine.Object.Destroy(go);
        }
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        // The stack trace and log type are discarded.
        m_log.Add(condition);
    }

    // A prefab tree: an inactive root, as an asset is, with the given components.
    private GameObject Prefab(string path, params Type[] components)
    {
        // The object is named after the last path segment: "a/b/Name" gives "Name". With no '/',
        // LastIndexOf returns -1, so the whole path is used.
        GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        // Deactivated before any component is added, so the components' Awake and OnEnable do not
        // run on the template itself.
        go.SetActive(false);
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        // After registration, code that loads this path receives this object.
        Resources.Register(path, go);
        m_paths.Add(path);
        m_temps.Add(go);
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
        // Bare trees with no components; the entry only needs something to load under each path.
        Prefab(MobaSystemUI.UI_MoneyPrefabPath);
        Prefab(MobaSystemUI.UI_MailBoxPrefabPath);
        // Waits until the server has handled at least one mail list request from the running
        // client before red-dot state is set.
        TestGame.RunUntil(() => HandledCount(CSMsgID.CSGET_MAIL_LIST_REQ) > 0);
        // Dots are set on both sides: the server's mail dot, and the client cache's mail and sys
        // dots.
        GameServer.Instance.RedDots[(int)RedDotType.RedDotType_Mail] = 1;
        RedDotDataCache.SetRedDotData((int)RedDotType.RedDotType_Mail, 1);
        RedDotDataCache.SetRedDotData((int)RedDotType.RedDotType_Sys, 1);
        // Baseline for the clear request that exiting is expected to trigger.
        int clears = HandledCount(CSMsgID.CSCLEAR_RED_DOT_REQ);

        // Entering the mailbox zeroes both cached dots and opens UI_MailBox directly under
        // UIManager together with Money.
        UIEntryMgr.Instance.Entry(UIEntryFun.MAILBOX_ENTRY, null);
        Assert.IsType<MailBoxEntryLogic>(UIEntryMgr.Instance.CurrentEntryLogic);
        Assert.Equal(0, RedDotDataCache.GetRedDotData((int)RedDotType.RedDotType_Mail).chStatus);
        Assert.Equal(0, RedDotDataCache.GetRedDotData((int)RedDotType.RedDotType_Sys).chStatus);
        GameObject mailBox = UIManager.Instance.GetInterface("UI_MailBox");
        Assert.True(mailBox.activeSelf);
        Assert.True(UIManager.Instance.GetInterface("Money").activeSelf);
        Assert.Equal(UIManager.Instance.transform, mailBox.transform.parent);

        // Exit destroys the mailbox screen but leaves Money inactive. The clear request reaches
        // the server later, so the test waits for it before checking the server's dot.
        UIEntryMgr.Instance.Exit();
        Assert.Null(UIEntryMgr.Instance.CurrentEntryLogic);
        Assert.Null(UIManager.Instance.GetInterface("UI_MailBox"));
        Assert.False(UIManager.Instance.GetInterface("Money").activeSelf);
        WaitForServer(CSMsgID.CSCLEAR_RED_DOT_REQ, clears);
        Assert.Equal(0, GameServer.Instance.RedDots[(int)RedDotType.RedDotType_Mail]);
    }

    [Fact]
    public void HiddenEntryIsShownAgainAndMissingScreensAreLogged()
    {
        Prefab(MobaSystemUI.UI_MoneyPrefabPath);
        Prefab(MobaSystemUI.UI_MailBoxPrefabPath);
        UIEntryMgr.Instance.Entry(UIEntryFun.MAILBOX_ENTRY, null);
        GameObject mailBox = UIManager.Instance.GetInterface("UI_MailBox");
        // Hide deactivates the open screen without destroying it.
        UIEntryMgr.Instance.Hide();
        Assert.False(mailBox.activeSelf);
        // Entering again through the current logic reactivates the same hidden object instead of
        // loading a new one.
        UIEntryMgr.Instance.CurrentEntryLogic.Entry();
        Assert.Same(mailBox, UIManager.Instance.GetInterface("UI_MailBox"));
        Assert.True(mailBox.activeSelf);
        // Both screens are closed here so the second half starts with nothing open; Dispose
        // repeats the same calls.
        UIEntryMgr.Instance.Exit(true);
        UIManager.Instance.DestroyInterface("Money");

        // The reward-tips prefab is not registered in this test, so enabling it creates nothing
        // and logs its path. "NoSuchScreen" is not a registered interface name at all.
        UIManager.Instance.EnableInterface(MobaSystemUI.UI_MailRewardTips);
        UIManager.Instance.EnableInterface("NoSuchScreen");
        Assert.Null(UIManager.Instance.GetInterface(MobaSystemUI.UI_MailRewardTips));
        Assert.Contains(m_log, l => l.Contains("prefab not found: " + MobaSystemUI.UI_MailRewardTipsPrefabPath));
        Assert.Contains(m_log, l => l.Contains("no interface registered as NoSuchScreen"));
    }

    [Fact]
    public void ExceptionShowShowsLogAndStackAndCloses()
    {
        GameObject prefab = Prefab(MobaSystemUI.UI_ExpcetionPrefabPath, typeof(ExceptionShowUI));
        // The label is a child of the prefab root, so instances of the screen carry their own
        // copy.
        prefab.GetComponent<ExceptionShowUI>().mTextLab = Child(prefab, "Text").AddComponent<UILabel>();

        // A behaviour that throws: the engine logs the exception and the program shows it.
        GameObject thrower = new GameObject("Thrower");
        // Thrower's Update throws on the first frame; the engine logs the exception, which the
        // program turns into the ExceptionShow screen.
        thrower.AddComponent<Thrower>();
        TestGame.Frames(1);
        // Destroyed at once so it throws no more; the next frame lets the program open the screen.
        UnityEngine.Object.DestroyImmediate(thrower);
        TestGame.Frames(1);
        GameObject screen = UIManager.Instance.GetInterface("ExceptionShow");
        // The text begins with the exception type and message and also holds the stack trace.
        Assert.StartsWith("System.InvalidOperationException: broken update", screen.GetComponent<ExceptionShowUI>().mTextLab.text);
        Assert.Contains("Thrower.Update", screen.GetComponent<ExceptionShowUI>().mTextLab.text);

        // Closing destroys the interface rather than hiding it.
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

        // One call sets four things together: the button's state, which of the two children is
        // active, the label colour and the selected flag.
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
        // Not recorded in m_temps, so the test destroys it itself.
        UnityEngine.Object.Destroy(go);
    }


    /// <summary>
    /// Fails the test if RunUntil reports false. The two extra frames run before the caller's
    /// assertions, which check client state updated from the reply.
    /// </summary>
    private static void WaitForServer(CSMsgID msgId, int before)
    {
        Assert.True(TestGame.RunUntil(() => HandledCount(msgId) > before));
        TestGame.Frames(2);
    }

    private static int HandledCount(CSMsgID msgId)
    {
        int count;
        // TryGetValue leaves count at 0 when the message id has never been handled.
        GameServer.Instance.Handled.TryGetValue(msgId, out count);
        return count;
    }

    private static void Click(GameObject go)
    {
        // Sends OnClick to every component on the object; DontRequireReceiver keeps it silent when
        // none handles it.
        go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Wares are flat triples of type, id and count. For example, (1, 2, 100, 2, 30001, 5) gives
    /// two attachments: type 1, id 2, count 100 and type 2, id 30001, count 5. A trailing one or
    /// two values are ignored by the i + 2 &lt; Length test.
    /// </summary>
    private static MailOneCS Mail(int index, ROLE_MAIL_TYPE type, uint template, params uint[] wares)
    {
        MailOneCS mail = new MailOneCS();
        mail.iMailIndex = index;
        mail.bMailType = (byte)type;
        mail.dwTemplateId = template;
        mail.szTitle = "mail " + index;
        for (int i = 0; i + 2 < wares.Length; i += 3)
        {
            // The current bWareNum picks the slot and is then incremented, so wares fill the list
            // in order.
            AcceWareOneCS ware = mail.stAcce.astWareList[mail.stAcce.bWareNum++];
            ware.bWareType = (byte)wares[i];
            ware.dwWareID = wares[i + 1];
            ware.dwWareNum = wares[i + 2];
        }
        return mail;
    }

    // The server holds these mails; the client's list is fetched again.
    private void GiveMails(params MailOneCS[] mails)
    {
        GameServer.Instance.Mails.Clear();
        GameServer.Instance.Mails.AddRange(mails);
        int before = HandledCount(CSMsgID.CSGET_MAIL_LIST_REQ);
        MailBoxDataCache.SendGetMailListReq();
        WaitForServer(CSMsgID.CSGET_MAIL_LIST_REQ, before);
    }

    /// <summary>
    /// A row template whose own label becomes the title label of either an SNG or a Sys row
    /// control; it is not registered as a resource.
    /// </summary>
    private GameObject Row(bool sng)
    {
        GameObject row = new GameObject("Row");
        UILabel label = row.AddComponent<UILabel>();
        if (sng)
        {
            row.AddComponent<SNGMBoxItemCtrl>().TitleLabel = label;
        }
        else
        {
            row.AddComponent<SysMBoxItemCtrl>().TitleLabel = label;
        }
        m_temps.Add(row);
        return row;
    }

    /// <summary>
    /// The dynamic list is wired to the scroll view on the same child and builds its rows from
    /// rowPrefab. Tests find those rows by searching the container's children.
    /// </summary>
    private UIDynamicScrollView ScrollList(GameObject container, GameObject rowPrefab)
    {
        GameObject view = Child(container, "ScrollView");
        view.AddComponent<UIPanel>();
        view.AddComponent<UIScrollView>();
        UIDynamicScrollView list = view.AddComponent<UIDynamicScrollView>();
        list.ScrollView = view.GetComponent<UIScrollView>();
        list.ItemPrefab = rowPrefab;
        return list;
    }

    // The mailbox screens' prefab trees: the panel with its four tabs and containers, the mail
    // content and the reward tips.
    private MailBoxPanelCtrl RegisterMailBox()
    {
        Prefab(MobaSystemUI.UI_MoneyPrefabPath);
        GameObject panelGo = Prefab(MobaSystemUI.UI_MailBoxPrefabPath);
        MailBoxPanelCtrl panel = panelGo.AddComponent<MailBoxPanelCtrl>();
        // The tests show the tab order: index 0 shows SNG mail, 1 system mail, 2 league mail.
        panel.ToggleListObj = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            panel.ToggleListObj[i] = Child(panelGo, "Tab" + i);
            panel.ToggleListObj[i].AddComponent<UIToggle>();
            Child(panel.ToggleListObj[i], "Label").AddComponent<UILabel>();
        }
        GameObject sng = Child(panelGo, "SNG");
        // Every container starts inactive in the prefab.
        sng.SetActive(false);
        SNGMBoxContainerCtrl sngCtrl = sng.AddComponent<SNGMBoxContainerCtrl>();
        sngCtrl.DynamicScrollView = ScrollList(sng, Row(true));
        sngCtrl.MailNumLabel = Child(sng, "MailNum").AddComponent<UILabel>();
        sngCtrl.NotMailTipsLayer = Child(sng, "NoMail");
        sngCtrl.GetAllObj = Child(sng, "GetAll");
        sngCtrl.GetAllObj.AddComponent<UIButton>();
        sngCtrl.EnergyReceiveLabel = Child(Child(sng, "Energy"), "Num").AddComponent<UILabel>();
        sngCtrl.EnergyReceiveDepictLabel = Child(sng, "EnergyDepict").AddComponent<UILabel>();
        panel.SNGmailCtrl = sngCtrl;
        SysMBoxContainerCtrl[] boxes = new SysMBoxContainerCtrl[3];
        ROLE_MAIL_TYPE[] types = { ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SYS, ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_LEAGUE, ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_REQUEST_PRESENT };
        // The three Sys containers differ only in BoxType; the order of types matches the Sys,
        // League and Present assignments below.
        for (int i = 0; i < 3; i++)
        {
            GameObject box = Child(panelGo, types[i].ToString());
            box.SetActive(false);
            boxes[i] = box.AddComponent<SysMBoxContainerCtrl>();
            boxes[i].BoxType = types[i];
            boxes[i].DynamicScrollView = ScrollList(box, Row(false));
        }
        panel.SysMailCtrl = boxes[0];
        panel.LeagueMailCtrl = boxes[1];
        panel.PresentMailCtrl = boxes[2];

        // One inactive item template serves as the content screen's ItemPrefab and is copied for
        // the SNG energy item and the reward tips' item.
        GameObject item = new GameObject("Item");
        item.SetActive(false);
        BaseItemCtrl itemCtrl = item.AddComponent<BaseItemCtrl>();
        itemCtrl.NumLabel = Child(item, "Num").AddComponent<UILabel>();
        m_temps.Add(item);

        GameObject contentGo = Prefab(MobaSystemUI.UI_MailBoxContentPrefabPath);
        MailBoxContentCtrl content = contentGo.AddComponent<MailBoxContentCtrl>();
        content.SysContentObj = Child(contentGo, "Sys");
        content.SngContentObj = Child(contentGo, "Sng");
        content.ItemPrefab = item;
        content.SysMailTitleLb = Child(contentGo, "Title").AddComponent<UILabel>();
        content.SysMailContentLb = Child(contentGo, "Content").AddComponent<UILabel>();
        content.SysRewardContainer = Child(contentGo, "Rewards").AddComponent<UIGrid>();
        content.ConfirmObj = Child(contentGo, "Confirm");
        content.DelObj = Child(contentGo, "Del");
        content.CloseObj = Child(contentGo, "Close");
        content.BtnLb = Child(contentGo, "BtnLabel").AddComponent<UILabel>();
        // The copy is inactive because the template is.
        content.SNGEnergyItemCtrl = UnityEngine.Object.Instantiate(item, content.SngContentObj.transform).GetComponent<BaseItemCtrl>();
        content.SNGItemDesLabel = Child(contentGo, "SngDes").AddComponent<UILabel>();

        GameObject rewardGo = Prefab(MobaSystemUI.UI_MailRewardTipsPrefabPath);
        MailBoxRewardCtrl reward = rewardGo.AddComponent<MailBoxRewardCtrl>();
        reward.BothBtnObj = Child(rewardGo, "Both");
        reward.SingleBtnObj = Child(rewardGo, "Single");
        reward.SNGConfirmObj = Child(rewardGo, "SNGConfirm");
        reward.SNGShareObj = Child(rewardGo, "SNGShare");
        reward.SysConfirmObj = Child(rewardGo, "SysConfirm");
        reward.baseItemCtrl = UnityEngine.Object.Instantiate(item, rewardGo.transform).GetComponent<BaseItemCtrl>();
        return panel;
    }

    [Fact]
    public void SystemMailOpensWithItsTemplateAndConfirmClaimsTheReward()
    {
        // Mail 7 uses template 1 and carries the two wares (1, 2, 100) and (2, 30001, 5). These
        // are the counts 100 and 5 expected in the rewards.
        MailOneCS mail = Mail(7, ROLE_MAIL_TYPE.ROLE_MAIL_SYS_ACTIVE, 1, 1, 2, 100, 2, 30001, 5);
        // Two template parameters: an integer 3 and a string (bType 1). Both appear substituted
        // into the expected content text.
        mail.stParamList.bListNum = 2;
        mail.stParamList.astParam[0].stData.iIParam = 3;
        mail.stParamList.astParam[1].bType = 1;
        mail.stParamList.astParam[1].stData.szSzParam = "钻石";
        GiveMails(mail, Mail(8, ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_LEAGUE, 0));
        RegisterMailBox();

        UIEntryMgr.Instance.Entry(UIEntryFun.MAILBOX_ENTRY, null);
        MailBoxPanelCtrl panel = UIManager.Instance.GetInterface("UI_MailBox").GetComponent<MailBoxPanelCtrl>();
        // Only the system tab starts on. Its single row shows a title from the template, not the
        // mail's own "mail 7" title.
        Assert.Equal(new[] { false, true, false, false }, Array.ConvertAll(panel.ToggleListObj, t => t.GetComponent<UIToggle>().value));
        SysMBoxItemCtrl[] rows = panel.SysMailCtrl.GetComponentsInChildren<SysMBoxItemCtrl>();
        Assert.Equal("赛季奖励", Assert.Single(rows).TitleLabel.text);

        Click(panel.ToggleListObj[2]);
        Assert.True(panel.ToggleListObj[2].GetComponent<UIToggle>().value);
        Assert.False(panel.ToggleListObj[1].GetComponent<UIToggle>().value);
        Assert.Equal("mail 8", Assert.Single(panel.LeagueMailCtrl.GetComponentsInChildren<SysMBoxItemCtrl>()).TitleLabel.text);

        // rows were read before the tab switch and still refer to the system row.
        Click(rows[0].gameObject);
        TestGame.Frames(1);
        MailBoxContentCtrl content = UIManager.Instance.GetInterface("UI_MailBoxContent").GetComponent<MailBoxContentCtrl>();
        Assert.Equal("恭喜你在第3赛季达到钻石段位，奖励如下：\n请查收。", content.SysMailContentLb.text);
        Assert.Equal("确  定", content.BtnLb.text);
        BaseItemCtrl[] rewards = content.SysRewardContainer.GetComponentsInChildren<BaseItemCtrl>(true);
        Assert.Equal(new uint[] { 100, 5 }, Array.ConvertAll(rewards, r => r.ItemNum));

        int before = HandledCount(CSMsgID.CSFETCH_MAIL_ACCE_REQ);
        Click(content.ConfirmObj);
        Assert.Null(UIManager.Instance.GetInterface("UI_MailBoxContent"));
        WaitForServer(CSMsgID.CSFETCH_MAIL_ACCE_REQ, before);
        // The cache is queried by the system box type even though the mail was sent as
        // ROLE_MAIL_SYS_ACTIVE.
        Assert.Null(MailBoxDataCache.GetMailOneCS(7, ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SYS));
        Assert.Empty(panel.SysMailCtrl.GetComponentsInChildren<SysMBoxItemCtrl>());
        MailBoxRewardCtrl reward = UIManager.Instance.GetInterface("UI_SysMailRewardTips").GetComponent<MailBoxRewardCtrl>();
        // The tips show the first reward, count 100, with the single-button layout.
        Assert.Equal(100u, reward.baseItemCtrl.ItemNum);
        Assert.True(reward.SingleBtnObj.activeSelf);
        Assert.False(reward.BothBtnObj.activeSelf);

        TestGame.Frames(1);
        Click(reward.SysConfirmObj);
        Assert.Null(UIManager.Instance.GetInterface("UI_SysMailRewardTips"));
    }

    [Fact]
    public void PlainNoticeOffersDeleteAndARefusedClaimKeepsTheMail()
    {
        GiveMails(Mail(9, ROLE_MAIL_TYPE.ROLE_MAIL_SYS_NORMAL, 0));
        RegisterMailBox();
        // The content screen is opened directly with a mail index and type, without entering the
        // mailbox.
        UIManager.Instance.EnableInterface(MobaSystemUI.UI_MailBoxContent, new MailBoxContentShow(9, ROLE_MAIL_TYPE.ROLE_MAIL_SYS_NORMAL));
        TestGame.Frames(1);
        MailBoxContentCtrl content = UIManager.Instance.GetInterface("UI_MailBoxContent").GetComponent<MailBoxContentCtrl>();
        Assert.Equal("mail 9", content.SysMailTitleLb.text);
        // A mail with no wares gets the delete layout: delete shown, confirm hidden.
        Assert.Equal("删  除", content.BtnLb.text);
        Assert.True(content.DelObj.activeSelf);
        Assert.False(content.ConfirmObj.activeSelf);

        // The server rejects the next fetch with this error code. Deleting also goes through the
        // fetch request, so after the refusal the mail is still cached and no reward tips open.
        GameServer.Instance.FailNext(CSMsgID.CSFETCH_MAIL_ACCE_REQ, ErrCodeDefine.MOBAErrCode_ParameterNotMatch);
        int before = HandledCount(CSMsgID.CSFETCH_MAIL_ACCE_REQ);
        Click(content.DelObj);
        WaitForServer(CSMsgID.CSFETCH_MAIL_ACCE_REQ, before);
        Assert.NotNull(MailBoxDataCache.GetMailOneCS(9, ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SYS));
        Assert.Null(UIManager.Instance.GetInterface("UI_SysMailRewardTips"));
    }

    [Fact]
    public void SngGetAllFetchesEveryMailAndTheCountersFollow()
    {
        // Reset so the energy label starts at 0 of 60.
        GameServer.Instance.EnergySum = 0;
        // Two SNG mails of ware (1, 3, 5) each. Fetching both moves the mail count from 2/100 to
        // 0/100 and energy from 0/60 to 5 + 5 = 10/60.
        GiveMails(Mail(1, ROLE_MAIL_TYPE.ROLE_MAIL_USER, 0, 1, 3, 5), Mail(2, ROLE_MAIL_TYPE.ROLE_MAIL_USER, 0, 1, 3, 5));
        RegisterMailBox();

        UIEntryMgr.Instance.Entry(UIEntryFun.MAILBOX_ENTRY, null);
        MailBoxPanelCtrl panel = UIManager.Instance.GetInterface("UI_MailBox").GetComponent<MailBoxPanelCtrl>();
        SNGMBoxContainerCtrl sng = panel.SNGmailCtrl;
        Assert.True(panel.ToggleListObj[0].GetComponent<UIToggle>().value);
        Assert.Equal("2/100", sng.MailNumLabel.text);
        Assert.Equal("0/60", sng.EnergyReceiveLabel.text);
        Assert.Equal(2, sng.GetComponentsInChildren<SNGMBoxItemCtrl>().Length);
        Assert.True(RedDotCustomDataCache.GetRedDotData(Moba.RedDotCustomType.eRedDotCustomType_SNGMail));

        TestGame.Frames(1);
        int before = HandledCount(CSMsgID.CSFETCH_MAIL_ACCE_REQ);
        Click(sng.GetAllObj);
        WaitForServer(CSMsgID.CSFETCH_MAIL_ACCE_REQ, before);
        Assert.Equal("0/100", sng.MailNumLabel.text);
        Assert.Equal("10/60", sng.EnergyReceiveLabel.text);
        Assert.True(sng.NotMailTipsLayer.activeSelf);
        Assert.Empty(sng.GetComponentsInChildren<SNGMBoxItemCtrl>());
        Assert.Contains(m_log, l => l.Contains("领取成功"));
        Assert.False(RedDotCustomDataCache.GetRedDotData(Moba.RedDotCustomType.eRedDotCustomType_SNGMail));

        // With no mails left, a second get-all sends no request; the count stays at before + 1 and
        // a message is logged instead.
        Click(sng.GetAllObj);
        TestGame.Frames(3);
        Assert.Equal(before + 1, HandledCount(CSMsgID.CSFETCH_MAIL_ACCE_REQ));
        Assert.Contains(m_log, l => l.Contains("没有可领取的邮件"));
    }

    [Fact]
    public void RedDotsAreMergedFromTheServerAndClearedOnceOnChange()
    {
        TestGame.RunUntil(() => HandledCount(CSMsgID.CSGET_MAIL_LIST_REQ) > 0);
        GameObject dotGo = new GameObject("RedDot");
        dotGo.SetActive(false);
        // m_RedType is set while the object is inactive, before the control runs.
        dotGo.AddComponent<RedDotItemCtrl>().m_RedType = RedDotType.RedDotType_Sys;
        m_temps.Add(dotGo);
        dotGo.SetActive(true);
        // Activating it while the cached Sys dot is off makes the control deactivate its own
        // object at once.
        Assert.False(dotGo.activeSelf);

        Dictionary<int, CSRedDotData> update = null;
        Callback<Dictionary<int, CSRedDotData>> onUpdate = d => update = d;
        Messenger.AddListener("UI_RedDotInfoUpdate", onUpdate);
        GameServer.Instance.RedDots[(int)RedDotType.RedDotType_Sys] = 1;
        int before = HandledCount(CSMsgID.CSGET_RED_DOT_REQ);
        // The server's reply is broadcast as a dictionary, merged into the cache, and switches the
        // dot object back on.
        CoreEntry.gameContext.RedDotDataCache.SendHandleGetRedDotReq();
        WaitForServer(CSMsgID.CSGET_RED_DOT_REQ, before);
        Messenger.RemoveListener("UI_RedDotInfoUpdate", onUpdate);
        Assert.Equal(1, update[(int)RedDotType.RedDotType_Sys].chStatus);
        Assert.Equal(1, RedDotDataCache.GetRedDotData((int)RedDotType.RedDotType_Sys).chStatus);
        Assert.True(dotGo.activeSelf);

        int clears = HandledCount(CSMsgID.CSCLEAR_RED_DOT_REQ);
        // Broadcasting false for the Sys dot hides it and sends one clear request to the server.
        Messenger.Broadcast("UI_RedDotInfoUpdateKeyValue", RedDotType.RedDotType_Sys, false);
        Assert.False(dotGo.activeSelf);
        WaitForServer(CSMsgID.CSCLEAR_RED_DOT_REQ, clears);
        Assert.Equal(0, GameServer.Instance.RedDots[(int)RedDotType.RedDotType_Sys]);
        // Clearing the already-clear cached dot sends no further request; the count stays at
        // clears + 1.
        RedDotDataCache.ClearRedDotData((int)RedDotType.RedDotType_Sys);
        TestGame.Frames(3);
        Assert.Equal(clears + 1, HandledCount(CSMsgID.CSCLEAR_RED_DOT_REQ));
        Assert.Equal(0, RedDotDataCache.GetRedDotData((int)RedDotType.RedDotType_Sys).chStatus);
    }
}

/// <summary>
/// Throws from every Update while active, giving the engine an exception to log.
/// </summary>
public class Thrower : MonoBehaviour
{
    void Update()
    {
        throw new System.InvalidOperationException("broken update");
    }
}
