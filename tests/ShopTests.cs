/*
 * Drives the client's shop, award-box, random-gift, award-conversion, item-data and activity-row
 * code against the in-process GameServer. Most tests sign in through Online or OnlineWith, set
 * server-side state (money, goods, wares, drops, red dots), send a client request, then pump
 * frames with TestGame.RunUntil or TestGame.Frames until the reply has been handled. UI pieces are
 * built as inactive GameObjects, their fields are wired, and only then are they activated. Changes
 * to shared static state are undone in finally blocks or at a test's end so later tests start
 * alike: hero ownership, Messenger listeners, registered Resources, UICamera.ProhibitUI and open
 * entries.
 */
using System.Collections.Generic;
using JALBEREN;
using Moba;
using MobaResDBMeta;
using MOBAProtocol;
using UnityEngine;
using Xunit;

// The shop, award boxes, gifts and awards, from the program's start, against the game-server
// stand-in.
public class ShopTests
{
    // Signed in to a server that is up, the sign-in reply back.
    private static void Online()
    {
        TestGame.Online();
        // RunUntil reports whether the condition came true in time, and asserting that result
        // makes a sign-in that never finishes fail here instead of in a later step.
        Assert.True(TestGame.RunUntil(() => CoreEntry.gameContext.loginLogic.LoginStatus == LOGINSTATUS.LoginSuccess));
    }

    // The server holds the player's money; signing in anew brings it to the client.
    private static void OnlineWith(MoneyType type, uint money)
    {
        // The balance is put on the server before the reconnect, so the sign-in that follows
        // brings it to the client. The final assertion checks that it arrived in BagCache.
        TestGame.Start();
        GameServer.Instance.Money[(byte)type] = money;
        // Dropping the connection makes the following Online sign in again. The money only reaches
        // the client through that fresh sign-in reply.
        CoreEntry.NetConnect.DisConnect();
        Online();
        Assert.Equal(money, BagCache.GetMoneyNum(type));
    }

    // Buys through the mall's request; the code the buy ends with.
    private static int Buy(ShopItemData item, MoneyType type, int num, uint total)
    {
        // -1 stands for "no reply yet". RunUntil below waits for any code of 0 or more, which
        // covers both success (0) and the error codes the refusal test expects.
        int ended = -1;
        Callback<int> onEnd = code => ended = code;
        // The listener is added before the request so a reply handled in the first pumped frame is
        // not missed. It is removed before the assertion so a timed-out wait leaves no listener
        // behind.
        Messenger.AddListener("UI_BuyGoodsEnd", onEnd);
        // The total must match the server's price times the count. For example, 3 soul stones at
        // 20 gold each is sent as 60, and a total that does not match is refused with
        // ParameterNotMatch.
        CoreEntry.mallMsgProcess.BuyWareItemReq(Shop.Shop_Mall, item.ItemId, item.BuyID, item.ItemId, num, type, total);
        bool done = TestGame.RunUntil(() => ended >= 0, 10);
        Messenger.RemoveListener("UI_BuyGoodsEnd", onEnd);
        Assert.True(done);
        return ended;
    }

    /// <summary>
    /// Returns how many times the server has handled a message id. TryGetValue leaves count at 0
    /// for an id never seen, so callers can compare a count taken before a step with one taken
    /// after.
    /// </summary>
    private static int Handled(CSMsgID msgId)
    {
        int count;
        GameServer.Instance.Handled.TryGetValue(msgId, out count);
        return count;
    }

    private static DropDataOne Drop(MainlandDropType type, uint id, uint num)
    {
        // Builds a drop entry shaped like the server's payload and passes it through the client's
        // own conversion, so award tests exercise the same path as real replies.
        AcceWareOneCS acce = new AcceWareOneCS();
        acce.bWareType = (byte)type;
        acce.dwWareID = id;
        acce.dwWareNum = num;
        return CommAwardInfo.AcceWareOneCSToDropDataOne(acce);
    }

    // A shop selling heroes for diamonds or tickets (one of them for a limited time, one in both
    // moneys, one the hero table lacks) and a soul stone for gold.
    private static void StockShop()
    {
        GameServer server = GameServer.Instance;
        // Clearing first means repeated LoadShop calls within one run restock the same seven goods
        // instead of adding duplicates.
        server.Goods.Clear();
        server.AddGoods(1, (byte)GoodsType.GoodsType_hero, 101, 2, (byte)MoneyType.MONEYTYPE_Diamond, 500);
        server.AddGoods(2, (byte)GoodsType.GoodsType_hero, 102, 1, (byte)MoneyType.MONEYTYPE_ExchangeTicket, 300);
        server.AddGoods(3, (byte)GoodsType.GoodsType_ware, 2001, 0, (byte)MoneyType.MONEYTYPE_Jinbi, 20);
        server.AddGoods(4, (byte)GoodsType.GoodsType_hero, 103, 3, (byte)MoneyType.MONEYTYPE_ExchangeTicket, 200);
        server.AddGoods(5, (byte)GoodsType.GoodsType_hero, 104, 4, (byte)MoneyType.MONEYTYPE_ExchangeTicket, 200);
        server.AddGoods(6, (byte)GoodsType.GoodsType_hero, HeroCache.LIMIT_HERO_FLAG + 101, 5, (byte)MoneyType.MONEYTYPE_ExchangeTicket, 100);
        // AddGoods returns the stored goods record, so its price list can be edited in place after
        // it is added.
        ShopMallGoodsCS both = server.AddGoods(7, (byte)GoodsType.GoodsType_hero, HeroCache.LIMIT_HERO_FLAG + 102, 6, (byte)MoneyType.MONEYTYPE_ExchangeTicket, 100);
        // Raising the price count to 2 makes the second entry of astPriceList count. Goods 7
        // therefore sells for 100 tickets or 100 diamonds, which keeps it off the ticket-only hero
        // list.
        both.bPriceNum = 2;
        both.astPriceList[1].bMoneyType = (byte)MoneyType.MONEYTYPE_Diamond;
        both.astPriceList[1].dwPrice = 100;
    }

    private static void LoadShop()
    {
        // The shop is stocked on the server before the mall process is restarted and asked for the
        // list, so the reply carries these goods.
        StockShop();
        CoreEntry.mallMsgProcess.Uninit();
        CoreEntry.mallMsgProcess.Init();
        // Taking the handled count before asking lets the wait below detect this request
        // specifically, whatever earlier tests sent.
        int lists = Handled(CSMsgID.MSGID_CS_SHOP_MALL_LIST_REQ);
        CoreEntry.mallMsgProcess.ShopMallListReq();
        Assert.True(TestGame.RunUntil(() => Handled(CSMsgID.MSGID_CS_SHOP_MALL_LIST_REQ) > lists, 10));
        // The server handling the request is not the same as the client having applied the reply,
        // so two more frames let the list reach MallInfo.ShopData.
        TestGame.Frames(2);
    }

    [Fact]
    public void ShopListIsAskedForAtMostOnceInTenSeconds()
    {
        Online();
        LoadShop();
        ShopData shop = CoreEntry.gameContext.MallInfo.ShopData;
        // Seven goods were stocked. Six of them are heroes, which is the count of the hero list.
        Assert.Equal(7, shop.ItemList.Count);
        Assert.Equal(6, shop.heroSkinHeroItemList.Count);
        Assert.Equal(300u, shop.GetItemDataByItemIDAndGoodsType(102, GoodsType.GoodsType_hero).GoodsPrice.GoodsSinglePriceList[0].Price);

        // The first list was just fetched, so this second request falls inside the throttle window
        // and must not reach the server even after three frames.
        int lists = Handled(CSMsgID.MSGID_CS_SHOP_MALL_LIST_REQ);
        CoreEntry.mallMsgProcess.ShopMallListReq();
        TestGame.Frames(3);
        Assert.Equal(lists, Handled(CSMsgID.MSGID_CS_SHOP_MALL_LIST_REQ));
        Assert.False(MallMsgProcess.IsRefreshShopMallList());
        // The last-refresh time is a private static holding DateTime ticks. Setting it directly
        // tests the window's edges without waiting in real time.
        var last = typeof(MallMsgProcess).GetField("s_lastRefreshShopMallListTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        // With the last refresh 9 seconds ago the request is still held back, and with it 11
        // seconds ago it is allowed. This places the window's boundary between those two values.
        last.SetValue(null, System.DateTime.Now.AddSeconds(-9).Ticks); Assert.False(MallMsgProcess.IsRefreshShopMallList());
        last.SetValue(null, System.DateTime.Now.AddSeconds(-11).Ticks); Assert.True(MallMsgProcess.IsRefreshShopMallList());
    }

    [Fact]
    public void ABuyThatPassesItsChecksIsPaidAndGiven()
    {
        // Tickets are set on the server before OnlineWith, and the assertion after it shows they
        // arrive with the same sign-in as the gold.
        GameServer.Instance.Money[(byte)MoneyType.MONEYTYPE_ExchangeTicket] = 300;
        OnlineWith(MoneyType.MONEYTYPE_Jinbi, 100);
        Assert.Equal(300u, BagCache.GetMoneyNum(MoneyType.MONEYTYPE_ExchangeTicket));
        LoadShop();
        MallCache mall = CoreEntry.gameContext.MallInfo;
        // Emptying the bag entry first makes the stone count after the buy equal to the amount
        // bought, here 3.
        BagCache.SetBagWareNum(2001, 0);
        ShopItemData stone = mall.ShopData.GetItemDataByItemIDAndGoodsType(2001, GoodsType.GoodsType_ware);

        Assert.Equal(0, Buy(stone, MoneyType.MONEYTYPE_Jinbi, 3, 60));
        // 100 gold minus 3 × 20 leaves 40. The client cache and the server's balance must agree.
        Assert.Equal(40u, BagCache.GetMoneyNum(MoneyType.MONEYTYPE_Jinbi));
        Assert.Equal(40u, GameServer.Instance.Money[(byte)MoneyType.MONEYTYPE_Jinbi]);
        Assert.Equal(3u, BagCache.GetBagWareNum(2001));
        Assert.Equal(MoneyType.MONEYTYPE_Jinbi, ShopCache.curBuyMoneyType);

        // A hero bought with tickets is owned and its change is told.
        int changed = 0;
        // The hero-change event carries the hero id. Capturing it checks that the buy of hero 102
        // announced that exact hero.
        Callback<int> onChanged = id => changed = id;
        Messenger.AddListener("Event_CSHeroChangedRes", onChanged);
        Assert.Equal(0, Buy(mall.ShopData.GetItemDataByItemIDAndGoodsType(102, GoodsType.GoodsType_hero), MoneyType.MONEYTYPE_ExchangeTicket, 1, 300));
        Messenger.RemoveListener("Event_CSHeroChangedRes", onChanged);
        Assert.Equal(102, changed);
        Assert.True(HeroSkinMgr.HasHeroById(102));
        // Ownership lives in a static cache, so the hero is removed again and later tests see 102
        // as unowned.
        HeroCache.m_heroServerData.Remove(102);
    }

    private static T Add<T>(GameObject parent, string name) where T : Component
    {
        // The parent is set before AddComponent. When the parent is inactive, the new component
        // does not run its start-up code until the parent is activated.
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    // The ticket store: tabs switch pages; the hero page lists the ticket-priced heroes the
    // table has, unowned first, and a bought hero's row shows it owned.
    [Fact]
    public void TicketStoreSwitchesPagesAndListsTicketHeroesUnownedFirst()
    {
        OnlineWith(MoneyType.MONEYTYPE_ExchangeTicket, 300);
        LoadShop();
        // Putting a server record in the static cache is enough to count hero 103 as owned. This
        // gives the hero page one owned row to sort after the unowned ones.
        HeroCache.m_heroServerData[103] = new HeroDataCS { iHeroID = 103 };
        GameObject store = new GameObject("DianQuan");
        // The store stays inactive while its fields are wired, so its controllers only start once
        // every reference they read is set.
        store.SetActive(false);
        try
        {
            DianQuanCtrl ctrl = store.AddComponent<DianQuanCtrl>();
            ctrl.pageSkin = Add<SkinTicketStorePanel>(store, "Skin");
            ctrl.pageHero = Add<HeroTicketStorePanel>(store, "Hero");
            ctrl.Tabs.Add(Add<UIToggle>(store, "SkinTab"));
            ctrl.Tabs.Add(Add<UIToggle>(store, "HeroTab"));
            ctrl.pageHero.noDataObj = new GameObject("NoData");
            ctrl.pageHero.noDataObj.transform.parent = ctrl.pageHero.transform;
            ctrl.pageHero.NoView = Add<UIDynamicScrollView>(ctrl.pageHero.gameObject, "View");
            GameObject row = new GameObject("Row");
            // The row is the template the dynamic scroll view clones for each hero. It is kept
            // inactive so the template itself never shows as a row.
            row.SetActive(false);
            row.AddComponent<UIWidget>();
            StoreMallHeroSkinItemCtrl rowCtrl = row.AddComponent<StoreMallHeroSkinItemCtrl>();
            rowCtrl.nameLb = Add<UILabel>(row, "Name");
            rowCtrl.hasObj = new GameObject("Has");
            rowCtrl.hasObj.transform.parent = row.transform;
            row.transform.parent = store.transform;
            ctrl.pageHero.NoView.ItemPrefab = row;
            store.SetActive(true);

            // Showing with no parameter opens the skin page first, as the two assertions after it
            // confirm.
            ctrl.Show(null);
            Assert.True(ctrl.pageSkin.gameObject.activeSelf);
            Assert.False(ctrl.pageHero.gameObject.activeSelf);
            // SendMessage with "OnClick" simulates a click on the hero tab. DontRequireReceiver
            // keeps it from failing when a component lacks the handler.
            ctrl.Tabs[1].gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
            Assert.Equal(DianQuanCtrl.StorePageEnum.eStorePageEnum_Hero, ctrl.currentTab);
            Assert.False(ctrl.pageSkin.gameObject.activeSelf);
            Assert.True(ctrl.Tabs[1].value);

            // Heroes 101 (limited, list 5) and 102 (list 1) unowned, then 103 owned; 104 is not in
            // the table, the two-money hero is left out.
            Assert.Equal(new List<int> { 101, 102, 103 }, HeroCache.CurHeroList);
            // The three data rows match CurHeroList, and because the list is non-empty the no-data
            // object stays hidden.
            List<DynamicData> rows = ctrl.pageHero.NoView.DataList;
            Assert.Equal(3, rows.Count);
            Assert.False(ctrl.pageHero.noDataObj.activeSelf);
            // Child 1 is the second entry of the order 101, 102, 103, so this row is hero 102,
            // named from the hero table and not yet owned.
            StoreMallHeroSkinItemCtrl second = ctrl.pageHero.NoView.transform.GetChild(1).GetComponent<StoreMallHeroSkinItemCtrl>();
            Assert.Equal("灵狐", second.nameLb.text);
            Assert.False(second.hasObj.activeSelf);

            // Hero 102 costs 300 tickets, all the player holds. After the reply the same row shows
            // its owned marker without the page being rebuilt.
            Assert.Equal(0, Buy(second.ItemData, MoneyType.MONEYTYPE_ExchangeTicket, 1, 300));
            Assert.True(second.hasObj.activeSelf);

            ctrl.Tabs[0].gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
            Assert.True(ctrl.pageSkin.gameObject.activeSelf);
            Assert.False(ctrl.pageHero.gameObject.activeSelf);
        }
        finally
        {
            // Both the hero bought here and the one injected as owned are removed from the static
            // cache. The extra frame lets Object.Destroy, which runs at the end of a frame, take
            // effect before the next test.
            UnityEngine.Object.Destroy(store);
            HeroCache.m_heroServerData.Remove(102);
            HeroCache.m_heroServerData.Remove(103);
            TestGame.Frames(1);
        }
    }

    [Fact]
    public void SignedOutABuySendsNothingAndTips()
    {
        Online();
        LoadShop();
        int buys = Handled(CSMsgID.MSGID_CS_SHOP_MALL_BUY_WARE_REQ);
        // Only the client's status is changed, not the connection. This tests the client-side
        // check that blocks the request and shows the network tip instead of sending.
        CoreEntry.gameContext.loginLogic.LoginStatus = LOGINSTATUS.LoginNone;
        CoreEntry.mallMsgProcess.BuyWareItemReq(Shop.Shop_Mall, 101, 1, 101, 1, MoneyType.MONEYTYPE_Diamond, 500);
        Assert.Equal("网络异常，请稍后再试", TipsMgr.CurrentSysTips);
        // Status is restored before pumping frames so the rest of the run behaves as signed in.
        // The unchanged handled count then shows nothing was sent.
        CoreEntry.gameContext.loginLogic.LoginStatus = LOGINSTATUS.LoginSuccess;
        TestGame.Frames(3);
        Assert.Equal(buys, Handled(CSMsgID.MSGID_CS_SHOP_MALL_BUY_WARE_REQ));
    }

    [Fact]
    public void TheServerRefusesAWrongMoneyOrTotalOrTooLittleMoney()
    {
        // The player holds 100 diamonds, and hero 101 costs 500 diamonds. This lets the last of
        // the three buys pass every check except the balance.
        OnlineWith(MoneyType.MONEYTYPE_Diamond, 100);
        LoadShop();
        ShopItemData hero = CoreEntry.gameContext.MallInfo.ShopData.GetItemDataByItemIDAndGoodsType(101, GoodsType.GoodsType_hero);
        // Not priced in gold; the total does not match the server's price; the right total, but
        // more than the player holds.
        Assert.Equal((int)ErrCodeDefine.MOBAErrCode_ParameterNotMatch, Buy(hero, MoneyType.MONEYTYPE_Jinbi, 1, 500));
        // The money type is right, but a total of 100 does not match the 500 price.
        Assert.Equal((int)ErrCodeDefine.MOBAErrCode_ParameterNotMatch, Buy(hero, MoneyType.MONEYTYPE_Diamond, 1, 100));
        Assert.Equal((int)ErrCodeDefine.Err_GameImp_NotEnough_Money, Buy(hero, MoneyType.MONEYTYPE_Diamond, 1, 500));
        // No refused buy takes money on either side or grants the hero.
        Assert.Equal(100u, GameServer.Instance.Money[(byte)MoneyType.MONEYTYPE_Diamond]);
        Assert.Equal(100u, BagCache.GetMoneyNum(MoneyType.MONEYTYPE_Diamond));
        Assert.False(HeroSkinMgr.HasHeroById(101));
    }

    [Fact]
    public void AwardBoxInfoAndDrawComeBackToTheBoxScreen()
    {
        Online();
        GameServer server = GameServer.Instance;
        // The box prices are replaced, not appended to, so the screen's list has exactly these two
        // entries and index 1 is 250.
        server.BoxPrices.Clear();
        server.BoxPrices.AddRange(new uint[] { 25, 250 });
        // Box 3 holds two awards: 2 soul stones (ware 2001) and 50 of money id 2. The draw below
        // must bring both to the screen in this order.
        server.BoxAwards[3] = new List<DropDataOne> { Drop(MainlandDropType.MainlandDropType_Ware, 2001, 2), Drop(MainlandDropType.MainlandDropType_Money, 2, 50) };
        AwardBoxInfo screen = CoreEntry.uiMgr.DataRoot.AwardBoxInfo;

        CoreEntry.mallMsgProcess.AwardBoxInfoReq();
        // The info reply is applied asynchronously, so the wait polls the screen until both prices
        // have landed.
        Assert.True(TestGame.RunUntil(() => screen.Prices.Count == 2, 10));
        Assert.Equal(250u, screen.Prices[1]);

        int drawn = 0;
        Callback onDrawn = () => drawn++;
        Messenger.AddListener("UI_DrawAwardBoxSuccess", onDrawn);
        try
        {
            // The last argument, 250, is the second box price set above, and this draw succeeds
            // and fires the success event once.
            CoreEntry.mallMsgProcess.DrawAwardBoxReq(3, 2, 0, 250);
            Assert.True(TestGame.RunUntil(() => drawn == 1, 10));
            Assert.Equal(2, screen.AwardList.Count);
            Assert.Equal("铁卫魂石", screen.AwardList[0].awardName);
            Assert.Equal(50u, screen.AwardList[1].awardNum);
            PlayerAwardBoxInfoOneCS slot = System.Array.Find(AwardBoxInterface.awardBoxInfo.astInfoList, s => s.bID == 3);
            // One paid draw raises both the total draw count and the paid draw count of box 3 to
            // 1.
            Assert.Equal(1, slot.bDrawTimes);
            Assert.Equal(1, slot.bPayDrawTimes);

            // A box the server does not have is not drawn; a refused draw frees the locked input.
            CoreEntry.mallMsgProcess.DrawAwardBoxReq(9, 1, 0, 0);
            // Box 9 has no entry on the server, so after four frames no second success event has
            // fired.
            TestGame.Frames(4);
            Assert.Equal(1, drawn);
            // Setting ProhibitUI by hand mirrors the input lock held while a draw is pending. The
            // forced failure must then clear it, which is what the wait checks.
            UICamera.ProhibitUI = true;
            server.FailNext(CSMsgID.CS_MSGID_AWARDBOX_DRAW_REQ, ErrCodeDefine.MOBAErrCode_ParameterNotMatch);
            CoreEntry.mallMsgProcess.DrawAwardBoxReq(3, 2, 0, 0);
            Assert.True(TestGame.RunUntil(() => !UICamera.ProhibitUI, 10));
            Assert.Equal(1, drawn);
        }
        finally
        {
            // The lock is cleared in finally as well, since a failed wait above would otherwise
            // leave UI input blocked for later tests.
            UICamera.ProhibitUI = false;
            Messenger.RemoveListener("UI_DrawAwardBoxSuccess", onDrawn);
        }
    }

    // A screen's controller that keeps what it was shown with.
    private class ParamScreen : BaseUI
    {
        /// <summary>
        /// Holds the object the screen was last shown with, so a test can check which parameter
        /// reached the screen.
        /// </summary>
        public object Param;

        public override void OnShow(object param = null)
        {
            Param = param;
            base.OnShow(param);
        }
    }

    private static ParamScreen Shown(string name)
    {
        // GetInterface looks the screen up by its interface name. Only an existing, active screen
        // counts as shown.
        GameObject go = UIManager.Instance.GetInterface(name);
        return go != null && go.activeSelf ? go.GetComponent<ParamScreen>() : null;
    }

    // A gift with drops opens the shop's gift screen with the whole operation; one without opens
    // the item tips with the inner param.
    [Fact]
    public void ARandomGiftOpensItsScreen()
    {
        Online();
        string[] paths = { "moba/Prefabs/UI01/StoreSystem/BuyDlg/BuySpringTreasureDlgTips", "moba/Prefabs/UI01/StoreSystem/BuyDlg/BuyItemDlgTips" };
        foreach (string path in paths)
        {
            // Each prefab is registered under the path the UI manager loads from. Prefabs are kept
            // inactive and carry ParamScreen so the opened screen records its parameter.
            GameObject prefab = new GameObject(path);
            prefab.SetActive(false);
            prefab.AddComponent<ParamScreen>();
            Resources.Register(path, prefab);
        }
        try
        {
            // The server holds 2 of gift 3001, and its drop is hero 103, which sends the reply
            // down the branch with drops.
            GameServer.Instance.Wares[3001] = 2;
            GameServer.Instance.GiftDrops[3001] = new List<DropDataOne> { Drop(MainlandDropType.MainlandDropType_Hero, 103, 1) };
            RandomGiftOpParam param = new RandomGiftOpParam { opType = 1, itemId = 3001, itemNum = 1, system = RandomGiftOpParam.OpRandomGiftSys.ShopSystem };
            CoreEntry.mallMsgProcess.OpSaleRandomGiftReq(param);
            // The request keeps its parameter until the reply arrives, and the later null check
            // shows the reply clears it.
            Assert.Same(param, CoreEntry.mallMsgProcess.OpRandomGiftParam);
            Assert.True(TestGame.RunUntil(() => Shown("SpringTreasureBoxTips") != null, 10));
            Assert.Same(param, Shown("SpringTreasureBoxTips").Param);
            // The reply fills param.result with the server's drops. Converting the first one
            // yields the table name of hero 103.
            Assert.Equal("飞羽", CommAwardInfo.ConvertNetDataToLocalData(param.result.astDropList[0]).awardName);
            Assert.Null(CoreEntry.mallMsgProcess.OpRandomGiftParam);
            // Opening one gift lowers the server's stock from 2 to 1.
            Assert.Equal(1u, GameServer.Instance.Wares[3001]);

            // Opening more than the player holds is refused: no screen opens.
            CoreEntry.mallMsgProcess.OpSaleRandomGiftReq(new RandomGiftOpParam { opType = 1, itemId = 3001, itemNum = 4, param = new object() });
            // Four are asked for while one is held. The refusal still clears the pending
            // parameter, and no item-tips screen opens.
            Assert.True(TestGame.RunUntil(() => CoreEntry.mallMsgProcess.OpRandomGiftParam == null, 10));
            Assert.Null(Shown("MallItemTips"));

            // With the gift's drops removed, the reply takes the branch without drops, which opens
            // the item tips with the inner parameter instead of the whole operation.
            GameServer.Instance.GiftDrops.Remove(3001);
            object inner = new object();
            CoreEntry.mallMsgProcess.OpSaleRandomGiftReq(new RandomGiftOpParam { opType = 1, itemId = 3001, itemNum = 1, param = inner });
            Assert.True(TestGame.RunUntil(() => Shown("MallItemTips") != null, 10));
            Assert.Same(inner, Shown("MallItemTips").Param);
        }
        finally
        {
            // The created screens are destroyed, and each registered prefab is loaded back,
            // destroyed and unregistered, so the paths are free for later tests.
            UIManager.Instance.DestroyInterface("SpringTreasureBoxTips");
            UIManager.Instance.DestroyInterface("MallItemTips");
            foreach (string path in paths)
            {
                UnityEngine.Object.Destroy((GameObject)Resources.Load(path));
                Resources.Unregister(path);
            }
        }
    }

    [Fact]
    public void TableAwardsOfEachKindGetTheirIconBorderNameAndText()
    {
        TestGame.Start();
        CommAwardInfo money = CommAwardInfo.ConvertTableDataToLocalData(1, AwardType.Money, 100);
        // Fields are compared as arrays in a fixed order: icon, border, name, description and,
        // where given, type name.
        Assert.Equal(new[] { "money_1", "tongyong", "金币", "金币可以在商城购买英雄和道具", "货币" }, new[] { money.awardIcon, money.awardBorder, money.awardName, money.dec, money.typeName });
        CommAwardInfo ware = CommAwardInfo.ConvertTableDataToLocalData(new CommAward { bAwardType = (byte)AwardType.Ware, dwAwardParam = 2001, dwAwardNum = 5 });
        Assert.Equal(new[] { "hunshi_2001", "purple", "铁卫魂石", "集齐后可合成英雄", "魂石" }, new[] { ware.awardIcon, ware.awardBorder, ware.awardName, ware.dec, ware.typeName });
        Assert.Equal(5u, ware.awardNum);
        // A limited-time hero is looked up by its real id.
        CommAwardInfo hero = CommAwardInfo.ConvertTableDataToLocalData(HeroCache.LIMIT_HERO_FLAG + 102, AwardType.Hero);
        // The id passed includes the limited-time flag. The icon, border and name still come from
        // hero 102's entry.
        Assert.True(hero.IsLimitHero);
        Assert.Equal(new[] { "hero_102", "orange", "灵狐", "魅惑的法师" }, new[] { hero.awardIcon, hero.awardBorder, hero.awardName, hero.dec });
        // An experience award builds its description from the amount, here 120.
        Assert.Equal("120点经验", CommAwardInfo.ConvertTableDataToLocalData(0, AwardType.Exp, 120).dec);
        CommAwardInfo skin = CommAwardInfo.ConvertTableDataToLocalData(10101, AwardType.Skin);
        Assert.Equal(new[] { "skin_10101", "kuang", "暗夜铁卫", "铁卫的皮肤" }, new[] { skin.awardIcon, skin.awardBorder, skin.awardName, skin.dec });
        CommAwardInfo border = CommAwardInfo.ConvertTableDataToLocalData(501, AwardType.LogoAndFrame);
        Assert.Equal(new[] { "", "border_501", "黄金边框", "排位赛奖励" }, new[] { border.awardIcon, border.awardBorder, border.awardName, border.dec });
        // A border the table lacks keeps an empty text.
        Assert.Equal(new[] { "green", "" }, new[] { CommAwardInfo.ConvertTableDataToLocalData(999, AwardType.LogoAndFrame).awardBorder, CommAwardInfo.ConvertTableDataToLocalData(999, AwardType.LogoAndFrame).dec });
    }

    [Fact]
    public void NetworkAwardsOfEachKindComeFromTheirPayload()
    {
        TestGame.Start();
        CommAwardInfo money = CommAwardInfo.ConvertNetDataToLocalData(Drop(MainlandDropType.MainlandDropType_Money, 2, 50));
        // For a money drop the id (2) and amount (50) are kept as sent, and the name and
        // description come from the money's table entry.
        Assert.Equal(new object[] { AwardType.Money, 2u, 50u, "钻石", "用于购买商城道具" }, new object[] { money.itemType, money.itemID, money.awardNum, money.awardName, money.dec });
        CommAwardInfo ware = CommAwardInfo.ConvertNetDataToLocalData(Drop(MainlandDropType.MainlandDropType_Ware, 2001, 70000));
        // 70000 comes back as 4464, which is 70000 − 65536, so the ware count passes through 16
        // bits on this path.
        Assert.Equal(new object[] { AwardType.Ware, 4464u, "铁卫魂石" }, new object[] { ware.itemType, ware.awardNum, ware.awardName });
        CommAwardInfo hero = CommAwardInfo.ConvertNetDataToLocalData(Drop(MainlandDropType.MainlandDropType_Hero, 101, 7));
        // A hero drop of 7 still becomes an award of 1. The hero's id is kept as realHeroID.
        Assert.Equal(new object[] { AwardType.Hero, 1u, 101u, "铁卫", "purple", "英雄" }, new object[] { hero.itemType, hero.awardNum, hero.realHeroID, hero.awardName, hero.awardBorder, hero.typeName });
        CommAwardInfo exp = CommAwardInfo.ConvertNetDataToLocalData(Drop(MainlandDropType.MainlandDropType_Exp, 0, 30));
        Assert.Equal(new object[] { AwardType.Exp, 0u, "30点经验" }, new object[] { exp.itemType, exp.itemID, exp.dec });
        CommAwardInfo skin = CommAwardInfo.ConvertNetDataToLocalData(Drop(MainlandDropType.MainlandDropType_Skin, 10101, 1));
        Assert.Equal(new object[] { AwardType.Skin, "暗夜铁卫", "皮肤" }, new object[] { skin.itemType, skin.awardName, skin.typeName });
        CommAwardInfo frame = CommAwardInfo.ConvertNetDataToLocalData(Drop(MainlandDropType.MainlandDropType_LogoAndFrame, 501, 1));
        Assert.Equal(new object[] { AwardType.LogoAndFrame, "border_501", "黄金边框", "头像框" }, new object[] { frame.itemType, frame.awardBorder, frame.awardName, frame.typeName });
        // These two lines check the type mappings between table, network and shop-ware award
        // kinds.
        Assert.Equal(MainlandDropType.MainlandDropType_LogoAndFrame, CommAwardInfo.ConvertTableItemTypeToNet(AwardType.LogoAndFrame));
        Assert.Equal(AwardType.Skin, CommAwardInfo.ConvertShopWareTypeToTable(ShopWareType.英雄皮肤));
    }

    [Fact]
    public void ItemDataTakesItsConfigFromTheWareTableOnFirstUse()
    {
        TestGame.Start();
        // Its config comes from the ware table by id. An id the table lacks, such as 4242, gives a
        // null config.
        ItemData byId = ItemData.CreateItemDataById(3001);
        Assert.Equal("随机礼包", GameDataMgr.GetDBString(byId.ItemConfig.szName, false));
        Assert.Null(ItemData.CreateItemDataById(4242).ItemConfig);

        WareOneCS server = new WareOneCS { dwID = 2001, wNum = 9 };
        ItemData fromServer = ItemData.CreateItemDataBySeverData(server);
        // For an item made from server data, itemNum keeps reporting the server entry's count of 9
        // even after 1 is assigned.
        fromServer.itemNum = 1;
        Assert.Equal(9u, fromServer.itemNum);
        Assert.Equal(2001u, fromServer.ItemConfig.dwID);

        // The award's count is a string, "4", and it is parsed into itemNum.
        ItemData fromAward = ItemData.CreateItemDataByAwardList(new AwardItem { ItemID = 3001, ItemNum = "4" });
        Assert.Equal(4u, fromAward.itemNum);
        Assert.Equal(3001u, fromAward.ItemConfig.dwID);

        BagCache.SetBagWareNum(3001, 6);
        Assert.Equal(6u, BagCache.GetBagWareNum(3001));
        // A ware the bag has never held reports 0 rather than failing.
        Assert.Equal(0u, BagCache.GetBagWareNum(4242));
        Assert.Equal("libao_3001", BagCache.GetWareIconName(3001));
        Assert.Equal("道具", BagCache.GetWareTypeName(BagCache.GetWareTypeById(3001)));
    }

    // The item slot the activity rows load, registered under its prefab path.
    private static GameObject ItemSlotPrefab()
    {
        // This is the template the activity rows clone for award slots. Callers must unregister
        // the path and destroy the object when done, as both row tests do in finally.
        GameObject slotPrefab = new GameObject("ItemSlot");
        slotPrefab.SetActive(false);
        slotPrefab.AddComponent<BaseItemCtrl>();
        Resources.Register(MobaSystemUI.UI_ItemSlotPrefabPath, slotPrefab);
        return slotPrefab;
    }

    // An activity row of type T, built inactive (as an asset is) and then shown.
    private static T Row<T>(GameObject parent) where T : ActivityItemCtrl
    {
        // The row stays inactive while its labels, grid and button are wired, so its start-up sees
        // them set.
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        go.transform.parent = parent.transform;
        T row = go.AddComponent<T>();
        row.targetLb = Add<UILabel>(go, "Target");
        row.progressLb = Add<UILabel>(go, "Progress");
        row.awardListGrid = Add<UIGrid>(go, "Awards");
        row.unFinishedObj = Add<UIWidget>(go, "Go").gameObject;
        // Only the buy-return row has an extra slot for the item it returns, so only it gets one.
        if (row is BuyReturnActivityItemCtrl)
        {
            ((BuyReturnActivityItemCtrl)(object)row).buyItem = Add<BaseItemCtrl>(go, "Return");
        }
        go.SetActive(true);
        return row;
    }

    private static ActivityItem Act(IdipActType type, int target, params int[] param)
    {
        // ActID is the type's number times 100, and the parameters become paramList in the order
        // given.
        return new ActivityItem { ActID = (uint)type * 100, ActType = type, iTargetAmount = target, paramList = new List<int>(param) };
    }

    private static void Click(GameObject go)
    {
        // Simulates an NGUI click. DontRequireReceiver keeps objects without an OnClick handler
        // from raising an error.
        go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
    }

    // A row shows its activity's name, tag and red dot; a click selects it, tells the detail to
    // refresh, clears the red dot (also on the server) and keeps the seen activity ids.
    [Fact]
    public void ActivityToggleShowsItsActivityAndAClickClearsTheRedDot()
    {
        Online();
        ActivityInfo info = CoreEntry.gameContext.ActivityInfo;
        // Both red dots are turned on server-side and fetched, and the wait ensures the client
        // holds the consume dot before the re-sign-in.
        GameServer.Instance.RedDots[(int)RedDotType.RedDotType_ActRecharge] = 1;
        GameServer.Instance.RedDots[(int)RedDotType.RedDotType_ActConsume] = 1;
        CoreEntry.gameContext.RedDotDataCache.SendHandleGetRedDotReq();
        Assert.True(TestGame.RunUntil(() => RedDotDataCache.GetRedDotData((int)RedDotType.RedDotType_ActConsume) != null, 10));
        // Signing in brings the activities the server runs; the red dot of a type it runs none of goes.
        info.Activities.Clear();
        // Clearing the activities and signing in again makes the wait below depend on the activity
        // list from this sign-in.
        CoreEntry.NetConnect.DisConnect();
        Online();
        Assert.True(TestGame.RunUntil(() => info.Activities.Count > 0, 10));
        Assert.Equal(new uint[] { 101 }, info.GetActIDsByType(IdipActType.IdipActType_Recharge));
        // The server runs a recharge activity but no consume one, so the consume dot is cleared to
        // 0 while the recharge dot stays at 1.
        Assert.Equal(0, RedDotDataCache.GetRedDotData((int)RedDotType.RedDotType_ActConsume).chStatus);
        Assert.Equal(1, RedDotDataCache.GetRedDotData((int)RedDotType.RedDotType_ActRecharge).chStatus);

        GameObject go = new GameObject("Toggle");
        go.SetActive(false);
        ActivityTypeInfo selected = null;
        Callback<ActivityTypeInfo> onSelect = t => selected = t;
        Messenger.AddListener("UIEvent_Refresh_Activity_Detail", onSelect);
        try
        {
            ActivityToggleCtrl toggle = go.AddComponent<ActivityToggleCtrl>();
            toggle.title = Add<UILabel>(go, "Title");
            toggle.title2 = Add<UILabel>(go, "Title2");
            toggle.toggle = Add<UIToggle>(go, "Toggle");
            toggle.TagLabel = Add<UILabel>(go, "Tag");
            toggle.TagSprite = Add<UISprite>(go, "TagBg");
            toggle.redCtrl = Add<RedDotCustomItemCtrl>(go, "Red");
            go.SetActive(true);
            // TagType 3 selects the HOT tag and its sprite, as the next assertions show.
            ActivityTypeInfo typeInfo = new ActivityTypeInfo { ActType = IdipActType.IdipActType_Recharge, TagType = 3 };
            toggle.Show(typeInfo);
            Assert.Equal("累计充值", toggle.title2.text);
            Assert.Equal(new[] { "HOT", "hongsebiaoqian_huodong" }, new[] { toggle.TagLabel.text, toggle.TagSprite.spriteName });
            Assert.True(toggle.redCtrl.gameObject.activeSelf);

            // Deleting the stored key starts the memory of seen activities empty, so after the
            // click it holds exactly the recharge activity id "101".
            PlayerPrefs.DeleteKey("ActivityMemoryIDs_" + (int)IdipActType.IdipActType_Recharge);
            // One click does four things: it sends the type to the detail refresh event, turns the
            // toggle on, hides the red dot and records the seen id. Clearing the server's dot
            // happens later, hence the wait.
            Click(go);
            Assert.Same(typeInfo, selected);
            Assert.True(toggle.toggle.value);
            Assert.False(toggle.redCtrl.gameObject.activeSelf);
            Assert.Equal("101", info.GetMemoryIDs(IdipActType.IdipActType_Recharge));
            Assert.True(TestGame.RunUntil(() => GameServer.Instance.RedDots[(int)RedDotType.RedDotType_ActRecharge] == 0, 10));

            // Type 1 shows no tag, 2 the permanent one.
            toggle.Show(new ActivityTypeInfo { ActType = IdipActType.IdipActType_Battle, TagType = 1 });
            // Showing again on the same toggle replaces the earlier tag. Type 1 hides the tag
            // label, and type 2 shows the permanent text.
            Assert.False(toggle.TagLabel.gameObject.activeSelf);
            toggle.Show(new ActivityTypeInfo { ActType = IdipActType.IdipActType_Battle, TagType = 2 });
            Assert.Equal("常驻", toggle.TagLabel.text);
        }
        finally
        {
            Messenger.RemoveListener("UIEvent_Refresh_Activity_Detail", onSelect);
            UnityEngine.Object.Destroy(go);
        }
    }

    // Each row type builds its goal text from its parameters.
    [Fact]
    public void ActivityRowsShowTheirGoalText()
    {
        TestGame.Start();
        GameObject root = new GameObject("Acts");
        GameObject slotPrefab = ItemSlotPrefab();
        try
        {
            RechargeActivityItemCtrl recharge = Row<RechargeActivityItemCtrl>(root);
            ActivityItem rechargeAct = Act(IdipActType.IdipActType_Recharge, 600);
            // The count of 900 is above the 600 target. Progress is shown capped at the target,
            // and the unfinished button hides because the goal is met.
            rechargeAct.iCount = 900;
            recharge.UpdateItem(rechargeAct);
            Assert.Equal(new[] { "累计充值600钻", "600/600" }, new[] { recharge.targetLb.text, recharge.progressLb.text });
            Assert.False(recharge.unFinishedObj.activeSelf);

            ConsumeActivityItemCtrl consume = Row<ConsumeActivityItemCtrl>(root);
            consume.UpdateItem(Act(IdipActType.IdipActType_Consume, 300));
            Assert.Equal("累计消费300钻", consume.targetLb.text);
            InviteFriendActivityItemCtrl invite = Row<InviteFriendActivityItemCtrl>(root);
            invite.UpdateItem(Act(IdipActType.IdipActType_InviteFriend, 5));
            Assert.Equal("邀请5个好友", invite.targetLb.text);

            SingleRechargeActivityItemCtrl single = Row<SingleRechargeActivityItemCtrl>(root);
            // The activity time is written before the goal, with minutes not padded to two digits,
            // as the expected text shows.
            ActivityItem singleAct = Act(IdipActType.IdipActType_SingleRecharge, 98, 1);
            singleAct.startTime = new System.DateTime(2026, 3, 1, 9, 5, 0);
            singleAct.endTime = new System.DateTime(2026, 3, 7, 23, 59, 0);
            single.UpdateItem(singleAct);
            Assert.Equal("3月1日9:5-3月7日23:59 单笔充值98钻石", single.targetLb.text);

            BattleActivityItemCtrl battle = Row<BattleActivityItemCtrl>(root);
            battle.UpdateItem(Act(IdipActType.IdipActType_Battle, 5, 0, 1, 14, 5, 1, 2, 0));
            Assert.Equal("组队参与任意模式（人机除外）5场，并取得胜利", battle.targetLb.text);
            // Updating the same row with a new parameter list replaces its goal text, so a row can
            // be reused for another activity.
            battle.UpdateItem(Act(IdipActType.IdipActType_Battle, 3, 0, 0, 3, 3, 0, 2, 0));
            Assert.Equal("参与5V5对战3场", battle.targetLb.text);

            // A single-count goal is one match whatever its rounds; kills come before assists.
            AssignHeroActivityItemCtrl assign = Row<AssignHeroActivityItemCtrl>(root);
            // The same row is updated three times, and each update rebuilds the text from scratch,
            // including the hero's name from the hero table.
            assign.UpdateItem(Act(IdipActType.IdipActType_AssignHero, 1, 1, 3, 101, 0, 0, 5, 3, 2, 0));
            Assert.Equal("使用铁卫，在1场排位赛中击杀3人", assign.targetLb.text);
            assign.UpdateItem(Act(IdipActType.IdipActType_AssignHero, 4, 2, 14, 102, 1, 1, 4, 0, 0, 0));
            Assert.Equal("使用灵狐，参与任意模式4场，并取得胜利", assign.targetLb.text);
            assign.UpdateItem(Act(IdipActType.IdipActType_AssignHero, 1, 2, 3, 103, 1, 0, 0, 0, 6, 0));
            Assert.Equal("使用飞羽，在5V5对战中助攻6次", assign.targetLb.text);

            BuyReturnActivityItemCtrl buyReturn = Row<BuyReturnActivityItemCtrl>(root);
            ActivityItem returnAct = Act(IdipActType.IdipActType_BuyReturn, 2, 2001, 4, (int)AwardType.Ware);
            returnAct.startTime = new System.DateTime(2026, 5, 1);
            returnAct.endTime = new System.DateTime(2026, 5, 3);
            buyReturn.UpdateItem(returnAct);
            Assert.Equal("5月1日至5月3日累计购买2次，返还铁卫魂石（放入背包）", buyReturn.targetLb.text);
            // The return slot shows 4, the second parameter given to Act.
            Assert.Equal(4u, buyReturn.buyItem.ItemNum);

            DuanWeiActivityItem duanWei = Row<DuanWeiActivityItem>(root);
            // A score of 1200 maps to a rank name, and -1 matches no rank, leaving the text empty.
            duanWei.UpdateItem(Act(IdipActType.IdipActType_DuanWei, 1200));
            Assert.Equal("达到黄金", duanWei.targetLb.text);
            duanWei.UpdateItem(Act(IdipActType.IdipActType_DuanWei, -1));
            Assert.Equal("", duanWei.targetLb.text);

            // The exchange row shows what is given and what is got, in slots reused on refresh,
            // and greys its button while the bag holds too few.
            BagCache.SetBagWareNum(2001, 2);
            GoodsExchangeActivityItemCtrl exchange = Row<GoodsExchangeActivityItemCtrl>(root);
            exchange.UpdateItem(Act(IdipActType.IdipActType_GoodsExchange, 1, 1, 0));
            // The second update reuses the two slots made by the first, so the grid still has
            // exactly two children.
            exchange.UpdateItem(Act(IdipActType.IdipActType_GoodsExchange, 1, 1, 0));
            Assert.Equal(2, exchange.awardListGrid.transform.childCount);
            BaseItemCtrl give = exchange.awardListGrid.GetChild(0).GetComponent<BaseItemCtrl>();
            BaseItemCtrl get = exchange.awardListGrid.GetChild(1).GetComponent<BaseItemCtrl>();
            Assert.Equal(new[] { 2001u, 3u, 3001u, 1u }, new[] { give.ItemID, give.ItemNum, get.ItemID, get.ItemNum });
            Assert.Equal("兑换限制次数 0/1", exchange.progressLb.text);
            // The exchange takes 3 of ware 2001 and the bag holds 2, so the button is greyed.
            Assert.True(exchange.unFinishedObj.GetComponent<UIWidget>().Gray);
        }
        finally
        {
            Resources.Unregister(MobaSystemUI.UI_ItemSlotPrefabPath);
            UnityEngine.Object.Destroy(slotPrefab);
            UnityEngine.Object.Destroy(root);
        }
    }

    // The unfinished button leads to ranked or PVP play, to the activity's entry screen, or to
    // the exchange request (only when the bag holds enough).
    [Fact]
    public void UnfinishedActivityButtonsGoWhereTheirRowSends()
    {
        Online();
        GameObject root = new GameObject("Acts");
        // Counts blur events, which opening an entry screen from an activity row sends once.
        int blurs = 0;
        Callback onBlur = () => blurs++;
        Messenger.AddListener("UI_StartBlur", onBlur);
        GameObject slotPrefab = ItemSlotPrefab();
        try
        {
            BattleActivityItemCtrl battle = Row<BattleActivityItemCtrl>(root);
            battle.UpdateItem(Act(IdipActType.IdipActType_Battle, 3, 0, 0, 3, 3, 0, 2, 0));
            Click(battle.unFinishedObj);
            // The battle row's parameters lead its button to the PVP entry, and the assign-hero
            // row's lead to the ranked entry.
            Assert.Equal(UIEntryFun.PVP_BATTLE_ENTRY, UIEntryMgr.Instance.CurrentEntryLogic.EntryFun);
            AssignHeroActivityItemCtrl assign = Row<AssignHeroActivityItemCtrl>(root);
            assign.UpdateItem(Act(IdipActType.IdipActType_AssignHero, 1, 4, 3, 101, 0, 0, 5, 3, 2, 0));
            Click(assign.unFinishedObj);
            Assert.Equal(UIEntryFun.QUALIFYING_ENTRY, UIEntryMgr.Instance.CurrentEntryLogic.EntryFun);
            // The entry is closed before the next click, so the null check below reflects only the
            // single-recharge row.
            UIEntryMgr.Instance.Exit(true);

            SingleRechargeActivityItemCtrl single = Row<SingleRechargeActivityItemCtrl>(root);
            ActivityItem none = Act(IdipActType.IdipActType_SingleRecharge, 98, 1);
            single.UpdateItem(none);
            Click(single.unFinishedObj);
            // An activity without gotoEntry opens nothing.
            Assert.Null(UIEntryMgr.Instance.CurrentEntryLogic);
            ActivityItem toMail = Act(IdipActType.IdipActType_SingleRecharge, 98, 1);
            toMail.gotoEntry = UIEntryFun.MAILBOX_ENTRY;
            single.UpdateItem(toMail);
            Click(single.unFinishedObj);
            // Setting gotoEntry to the mailbox opens that entry, and this is the first and only
            // blur so far.
            Assert.IsType<MailBoxEntryLogic>(UIEntryMgr.Instance.CurrentEntryLogic);
            Assert.Equal(1, blurs);
            UIEntryMgr.Instance.Exit(true);

            // The server's exchange activity, with the wares the sign-in brings into the bag.
            GameServer.Instance.Wares[2001] = 2;
            // The server's ware counts are set before the reconnect, so the sign-in puts 2 of ware
            // 2001 and none of 3001 into the bag.
            GameServer.Instance.Wares[3001] = 0;
            CoreEntry.NetConnect.DisConnect();
            Online();
            Assert.Equal(2u, BagCache.GetBagWareNum(2001));
            Assert.True(TestGame.RunUntil(() => CoreEntry.gameContext.ActivityInfo.GetActsByType(IdipActType.IdipActType_GoodsExchange).Count > 0, 10));
            GoodsExchangeActivityItemCtrl exchange = Row<GoodsExchangeActivityItemCtrl>(root);
            exchange.UpdateItem(CoreEntry.gameContext.ActivityInfo.GetActsByType(IdipActType.IdipActType_GoodsExchange)[0]);
            Assert.Equal(3001u, exchange.awardListGrid.GetChild(1).GetComponent<BaseItemCtrl>().ItemID);
            // With 2 of the 3 needed wares, the click must send no exchange request, which the
            // unchanged count shows after three frames.
            int sent = Handled(CSMsgID.CS_MSGID_GOODS_EXCHANGE_REQ);
            Click(exchange.unFinishedObj);
            TestGame.Frames(3);
            Assert.Equal(sent, Handled(CSMsgID.CS_MSGID_GOODS_EXCHANGE_REQ));
            // Raising the stock to 3 and signing in again lets the same row, which still holds the
            // activity from its last update, send the request on its next click.
            GameServer.Instance.Wares[2001] = 3;
            CoreEntry.NetConnect.DisConnect();
            Online();
            Click(exchange.unFinishedObj);
            // The exchange spends all 3 of ware 2001 and gives one of ware 3001.
            Assert.True(TestGame.RunUntil(() => BagCache.GetBagWareNum(3001) == 1, 10));
            Assert.Equal(0u, BagCache.GetBagWareNum(2001));
        }
        finally
        {
            Messenger.RemoveListener("UI_StartBlur", onBlur);
            Resources.Unregister(MobaSystemUI.UI_ItemSlotPrefabPath);
            UnityEngine.Object.Destroy(slotPrefab);
            // The entry is closed again in finally in case an assertion failed while one was open.
            UIEntryMgr.Instance.Exit(true);
            UnityEngine.Object.Destroy(root);
        }
    }
}
