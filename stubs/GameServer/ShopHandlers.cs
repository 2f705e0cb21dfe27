// Game-server stand-in: the shop list and buys, the award boxes and the random gifts (see
// GameServer.cs). The server holds the goods it sells, the player's money and wares, each box's
// prices and awards and each gift's contents; a buy is checked against them before it is paid.
using System.Collections.Generic;
using MOBAProtocol;

public partial class GameServer
{
    // The goods on sale, as the list reply sends them.
    public readonly List<ShopMallGoodsCS> Goods = new List<ShopMallGoodsCS>();
    // The player's money by money type, and wares by id.
    public readonly Dictionary<byte, uint> Money = new Dictionary<byte, uint>();
    public readonly Dictionary<uint, uint> Wares = new Dictionary<uint, uint>();
    // Draw prices of the boxes, and what one draw of a box gives.
    public readonly List<uint> BoxPrices = new List<uint>();
    public readonly Dictionary<byte, List<DropDataOne>> BoxAwards = new Dictionary<byte, List<DropDataOne>>();
    private readonly Dictionary<int, PlayerAwardBoxInfoOneCS> m_boxDraws = new Dictionary<int, PlayerAwardBoxInfoOneCS>();
    // What opening one of a gift gives.
    public readonly Dictionary<uint, List<DropDataOne>> GiftDrops = new Dictionary<uint, List<DropDataOne>>();

    public ShopMallGoodsCS AddGoods(ushort buyId, byte goodsType, uint itemId, ushort listId, byte moneyType, uint price)
    {
        ShopMallGoodsCS goods = new ShopMallGoodsCS();
        goods.wBuyID = buyId;
        goods.bGoodsType = goodsType;
        goods.dwItemID = itemId;
        goods.wListID = listId;
        goods.bPriceNum = 1;
        goods.astPriceList[0].bMoneyType = moneyType;
        goods.astPriceList[0].dwPrice = price;
        Goods.Add(goods);
        return goods;
    }

    [ServerHandler(CSMsgID.MSGID_CS_SHOP_MALL_LIST_REQ)]
    private void OnShopMallList(Request req)
    {
        CSMsgResUnion res = new CSMsgResUnion();
        CSGetShopMallListRes list = res.stResOK.stBody.stGetShopMallListRes;
        list.wGoodsNum = (ushort)System.Math.Min(Goods.Count, list.astGoodsList.Length);
        for (int i = 0; i < list.wGoodsNum; i++)
        {
            list.astGoodsList[i] = Goods[i];
        }
        req.Reply(CSMsgID.MSGID_CS_SHOP_MALL_LIST_RES, res);
    }

    // The good must be on sale, priced in the money the client names at the total it names, and
    // the player must hold that much; otherwise nothing is paid or given.
    [ServerHandler(CSMsgID.MSGID_CS_SHOP_MALL_BUY_WARE_REQ)]
    private void OnShopMallBuy(Request req)
    {
        CSShopMallBuyWareReq buy = req.Body.stBuyWareReq;
        CSMsgResUnion res = new CSMsgResUnion();
        CSShopMallBuyWareRes bought = res.stResOK.stBody.stShopMallBuyWareRes;
        bought.wShopID = buy.wShopID;
        bought.wBuyID = buy.wBuyID;
        bought.bMoneyType = buy.stCheck.bCheckMoneyType;
        uint money;
        Money.TryGetValue(buy.stCheck.bCheckMoneyType, out money);
        bought.dwMoneyValue = money;
        if (req.Fail == ErrCodeDefine.Err_OK)
        {
            req.Fail = CheckBuy(buy, money);
        }
        if (req.Fail == ErrCodeDefine.Err_OK)
        {
            ShopMallGoodsCS goods = Goods.Find(g => g.wBuyID == buy.wBuyID);
            bought.dwMoneyValue = money - buy.stCheck.dwCheckMoneyValue;
            Money[buy.stCheck.bCheckMoneyType] = bought.dwMoneyValue;
            AcceWareOneCS acce = bought.astAcceList[0];
            bought.bAcceNum = 1;
            acce.dwWareID = goods.dwItemID;
            acce.dwWareNum = buy.stCheck.wWareNum;
            acce.bWareType = (byte)(goods.bGoodsType == (byte)MobaResDBMeta.GoodsType.GoodsType_hero ? MainlandDropType.MainlandDropType_Hero
                : goods.bGoodsType == (byte)MobaResDBMeta.GoodsType.GoodsType_skin ? MainlandDropType.MainlandDropType_Skin : MainlandDropType.MainlandDropType_Ware);
            if (acce.bWareType == (byte)MainlandDropType.MainlandDropType_Ware)
            {
                uint count;
                Wares.TryGetValue(acce.dwWareID, out count);
                Wares[acce.dwWareID] = count + acce.dwWareNum;
            }
        }
        req.Reply(CSMsgID.MSGID_CS_SHOP_MALL_BUY_WARE_RES, res);
    }

    private ErrCodeDefine CheckBuy(CSShopMallBuyWareReq buy, uint money)
    {
        ShopMallGoodsCS goods = Goods.Find(g => g.wBuyID == buy.wBuyID);
        if (goods == null || goods.dwItemID != buy.stCheck.dwWareID || buy.stCheck.wWareNum == 0)
        {
            return ErrCodeDefine.MOBAErrCode_ParameterNotMatch;
        }
        for (int i = 0; i < goods.bPriceNum; i++)
        {
            ShopMallPriceCS price = goods.astPriceList[i];
            if (price.bMoneyType == buy.stCheck.bCheckMoneyType)
            {
                if ((ulong)price.dwPrice * buy.stCheck.wWareNum != buy.stCheck.dwCheckMoneyValue)
                {
                    return ErrCodeDefine.MOBAErrCode_ParameterNotMatch;
                }
                return money < buy.stCheck.dwCheckMoneyValue ? ErrCodeDefine.Err_GameImp_NotEnough_Money : ErrCodeDefine.Err_OK;
            }
        }
        return ErrCodeDefine.MOBAErrCode_ParameterNotMatch;
    }

    [ServerHandler(CSMsgID.CS_MSGID_AWARDBOX_INFO_REQ)]
    private void OnAwardBoxInfo(Request req)
    {
        CSMsgResUnion res = new CSMsgResUnion();
        FillBoxPrices(res.stResOK.stBody.stAwardBoxInfoRes);
        req.Reply(CSMsgID.CS_MSGID_AWARDBOX_INFO_RES, res);
    }

    private void FillBoxPrices(DrawPriceInfoRes info)
    {
        info.bPriceNum = (byte)System.Math.Min(BoxPrices.Count, info.PriceList.Length);
        for (int i = 0; i < info.bPriceNum; i++)
        {
            info.PriceList[i] = BoxPrices[i];
        }
    }

    // A box the server has no awards for is not drawn: the result says so.
    [ServerHandler(CSMsgID.CS_MSGID_AWARDBOX_DRAW_REQ)]
    private void OnAwardBoxDraw(Request req)
    {
        CSAwardBoxDrawReq draw = req.Body.stAwardBoxDrawReq;
        CSMsgResUnion res = new CSMsgResUnion();
        CSDrawAwardBoxResultRes result = res.stResOK.stBody.stAwardBoxDrawRes;
        result.bID = draw.bID;
        result.bDrawType = draw.bDrawType;
        FillBoxPrices(result.stPriceInfoRes);
        List<DropDataOne> awards;
        if (!BoxAwards.TryGetValue(draw.bID, out awards))
        {
            result.dwResult = 1;
            req.Reply(CSMsgID.CS_MSGID_AWARDBOX_DRAW_RES, res);
            return;
        }
        PlayerAwardBoxInfoOneCS drawn;
        int key = draw.bID << 8 | draw.bDrawType;
        if (!m_boxDraws.TryGetValue(key, out drawn))
        {
            drawn = new PlayerAwardBoxInfoOneCS();
            m_boxDraws[key] = drawn;
        }
        drawn.bDrawTimes++;
        if (draw.bFreeDraw == 0)
        {
            drawn.bPayDrawTimes++;
        }
        drawn.dwLastDrawTime = (uint)(NowMs / 1000);
        result.bDrawTimes = drawn.bDrawTimes;
        result.bPayDrawTimes = drawn.bPayDrawTimes;
        result.dwLastDrawTime = drawn.dwLastDrawTime;
        result.bDropNum = (byte)System.Math.Min(awards.Count, result.astDropList.Length);
        for (int i = 0; i < result.bDropNum; i++)
        {
            result.astDropList[i] = awards[i];
        }
        req.Reply(CSMsgID.CS_MSGID_AWARDBOX_DRAW_RES, res);
    }

    // Opening takes the gifts from the player's wares; a gift the player lacks opens nothing.
    [ServerHandler(CSMsgID.CS_MSGID_OPEN_RANDOM_VALUE_GIFT_REQ)]
    private void OnOpenRandomGift(Request req)
    {
        CSOpenRandomValueGiftReq open = req.Body.stOpenRandomValueGiftReq;
        CSMsgResUnion res = new CSMsgResUnion();
        CSOpenRandomValueGiftRes gift = res.stResOK.stBody.stOpenRandomValueGiftRes;
        gift.bOptype = open.bOptype;
        gift.dwWareID = open.dwWareID;
        gift.wNum = open.wNum;
        uint count;
        Wares.TryGetValue(open.dwWareID, out count);
        List<DropDataOne> drops;
        if (open.wNum == 0 || count < open.wNum)
        {
            req.Fail = ErrCodeDefine.MOBAErrCode_ParameterNotMatch;
        }
        else if (GiftDrops.TryGetValue(open.dwWareID, out drops))
        {
            Wares[open.dwWareID] = count - open.wNum;
            gift.bDropNum = (byte)System.Math.Min(drops.Count, gift.astDropList.Length);
            for (int i = 0; i < gift.bDropNum; i++)
            {
                gift.astDropList[i] = drops[i];
            }
        }
        req.Reply(CSMsgID.CS_MSGID_OPEN_RANDOM_VALUE_GIFT_RES, res);
    }
}
