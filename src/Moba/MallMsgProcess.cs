/*
 * Sends mall and award-box requests to the server and handles their responses. Init registers five
 * response handlers with NetMsgReponse, and Uninit removes them and clears the list-refresh
 * timestamp. Each request builds a CSMsgReqBodyUnion, selects its body with construct, fills it
 * and sends it. Each handler checks the message id and the OK body, then passes results to
 * AwardBoxInterface, MallInfo or the UI. The mall list request is throttled to one per ten seconds
 * through a static timestamp. The random-gift request keeps its parameter in OpRandomGiftParam for
 * the response handler to use and then clear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using JALBEREN;

using MobaResDBMeta;
using MOBAProtocol;

namespace Moba
{
    public class MallMsgProcess
    {
        /// <summary>
        /// DateTime ticks on the local clock of the last mall list request sent; 0 means none since
        /// start or since Uninit.
        /// </summary>
        private static long s_lastRefreshShopMallListTime;

        /// <summary>
        /// Set by OpSaleRandomGiftReq, then read and cleared by OpSaleRandomGiftResponse, so only
        /// the most recent request's parameter is kept.
        /// </summary>
        public RandomGiftOpParam OpRandomGiftParam;

        /// <summary>
        /// 距上次请求商城列表超过10秒才允许再次请求
        /// </summary>
        public static bool IsRefreshShopMallList()
        {
            // Example: a request sent at 12.0 s blocks another at 16.0 s, since 4 s is not over
            // 10. It allows one at 22.5 s, while exactly 10 s still blocks.
            if ( s_lastRefreshShopMallListTime != 0L )
            {
                DateTime lastTime = new DateTime( s_lastRefreshShopMallListTime );
                if ( ( DateTime.Now - lastTime ).TotalSeconds <= 10d )
                    return false;
            }
            return true;
        }

        public void Init()
        {
            RegisterEvents();
        }

        public void Uninit()
        {
            UnRegisterEvents();
            // Resetting the timestamp lets the first list request after a new Init go out at once.
            s_lastRefreshShopMallListTime = 0L;
        }

        public void RegisterEvents()
        {
            NetMsgReponse.Listener( MOBAProtocol.CSMsgID.CS_MSGID_AWARDBOX_INFO_RES, AwardBoxInfoResponse );
            NetMsgReponse.Listener( MOBAProtocol.CSMsgID.CS_MSGID_AWARDBOX_DRAW_RES, DrawAwardBoxResponse );
            NetMsgReponse.Listener( MOBAProtocol.CSMsgID.MSGID_CS_SHOP_MALL_BUY_WARE_RES, BuyWareItemReponse );
            NetMsgReponse.Listener( MOBAProtocol.CSMsgID.MSGID_CS_SHOP_MALL_LIST_RES, ShopMallListResponse );
            NetMsgReponse.Listener( MOBAProtocol.CSMsgID.CS_MSGID_OPEN_RANDOM_VALUE_GIFT_RES, OpSaleRandomGiftResponse );
        }

        public void UnRegisterEvents()
        {
            NetMsgReponse.RemoveListener( MOBAProtocol.CSMsgID.CS_MSGID_AWARDBOX_INFO_RES, AwardBoxInfoResponse );
            NetMsgReponse.RemoveListener( MOBAProtocol.CSMsgID.CS_MSGID_AWARDBOX_DRAW_RES, DrawAwardBoxResponse );
            NetMsgReponse.RemoveListener( MOBAProtocol.CSMsgID.MSGID_CS_SHOP_MALL_BUY_WARE_RES, BuyWareItemReponse );
            NetMsgReponse.RemoveListener( MOBAProtocol.CSMsgID.MSGID_CS_SHOP_MALL_LIST_RES, ShopMallListResponse );
            NetMsgReponse.RemoveListener( MOBAProtocol.CSMsgID.CS_MSGID_OPEN_RANDOM_VALUE_GIFT_RES, OpSaleRandomGiftResponse );
        }

        //// ----------------------------------------------------
        #region 请求宝箱信息
        public void AwardBoxInfoReq()
        {
            MOBAProtocol.CSMsgReqBodyUnion reqUnion = new MOBAProtocol.CSMsgReqBodyUnion();

            // The numeric argument to construct selects which body of the union is set up; each
            // request passes its own value.
            reqUnion.construct(139);

            CoreEntry.NetConnect.SendMsg( MOBAProtocol.CSMsgID.CS_MSGID_AWARDBOX_INFO_REQ, 0, reqUnion );
        }

        /// <summary>
        /// Awards the box info response.
        /// </summary>
        /// <param name="msgId">消息ID.</param>
        /// <param name="retCode">协议操作码.</param>
        /// <param name="msgUnion">消息体.</param>
        private void AwardBoxInfoResponse( MOBAProtocol.CSMsgID msgId,
                                           MOBAProtocol.ErrCodeDefine retCode,
                                           MOBAProtocol.CSMsgResUnion msgUnion )
        {
            if ( msgId == MOBAProtocol.CSMsgID.CS_MSGID_AWARDBOX_INFO_RES ) {
                if ( msgUnion.stResOK != null ) {


                    MOBAProtocol.DrawPriceInfoRes awardBoxInfoResponse = msgUnion.stResOK.stBody.stAwardBoxInfoRes;
                    AwardBoxInterface.awardBoxInfoRes = awardBoxInfoResponse;
                    // The price list is joined into a string only for the log line.
                    string logStr = "bPriceNum:" +  awardBoxInfoResponse.bPriceNum;
                    for ( int i = 0; i < awardBoxInfoResponse.PriceList.Length; i++ ) {
                        logStr += "-" + awardBoxInfoResponse.PriceList[i];
                    }

                    LOGHelper.Log( logStr );
                    // 刷新界面
                    CoreEntry.uiMgr.DataRoot.AwardBoxInfo.RefreshBoxInfo();
                }
            }
        }

        /// <summary>
        /// 抽奖
        /// </summary>
        /// <param name="boxID">Box ID.</param>
        /// <param name="drawType">Draw type.</param>
        /// <param name="moneyType">Money type.</param>
        /// <param name="moneyNum">Money num.</param>
        public void DrawAwardBoxReq( int boxID, int drawType, int moneyType, int moneyNum )
        {
            MOBAProtocol.CSMsgReqBodyUnion reqUnion = new MOBAProtocol.CSMsgReqBodyUnion();

            reqUnion.construct(141);
            // A moneyNum of zero or less marks the draw as free.
            byte isFree = moneyNum <= 0 ? (byte)1 : (byte)0;        // 是否免费（付费抽取宝箱）
            reqUnion.stAwardBoxDrawReq.bID = (byte)boxID;           // 宝箱ID
            reqUnion.stAwardBoxDrawReq.bDrawType = (byte)drawType;  // 宝箱抽取次数
            reqUnion.stAwardBoxDrawReq.bFreeDraw = isFree;          // 宝箱付费类型


            CoreEntry.NetConnect.SendMsg( MOBAProtocol.CSMsgID.CS_MSGID_AWARDBOX_DRAW_REQ, 0, reqUnion );

            LOGHelper.Log( new object[]{
                "Draw BoxInfo: ", boxID, "\t", drawType, "\t", isFree
            });
        }

        /// <summary>
        /// Draws the award box response.
        /// </summary>
        /// <param name="msgId">消息ID.</param>
        /// <param name="retCode">协议操作码.</param>
        /// <param name="msgUnion">消息体.</param>
        private void DrawAwardBoxResponse( MOBAProtocol.CSMsgID msgId,
                                           MOBAProtocol.ErrCodeDefine retCode,
                                           MOBAProtocol.CSMsgResUnion msgUnion )
        {
            if ( msgId == MOBAProtocol.CSMsgID.CS_MSGID_AWARDBOX_DRAW_RES ) {

                // 出错判断
                if ( retCode != MOBAProtocol.ErrCodeDefine.ERR_SUCCESS ||
                     msgUnion.stResOK == null || msgUnion.stResOK.stBody == null ) {

                    UICamera.ProhibitUI = false;
                    return;
                }

                MOBAProtocol.CSDrawAwardBoxResultRes res = msgUnion.stResOK.stBody.stAwardBoxDrawRes;

                if ( res != null && res.dwResult == 0 ) {
                    LOGHelper.Log( new object[]{ 
                        "Draw BoxInfo Response: ",
                        res.bID, "\t", res.bDrawType, "\t"});

                    // 当前宝箱价格更新
                    MOBAProtocol.DrawPriceInfoRes awardBoxInfoResponse = msgUnion.stResOK.stBody.stAwardBoxDrawRes.stPriceInfoRes;

                    // 当前全局宝箱信息更新
                    AwardBoxInterface.awardBoxInfoRes = awardBoxInfoResponse;

                    // 更新具体宝箱抽奖次数
                    foreach ( MOBAProtocol.PlayerAwardBoxInfoOneCS item
                         in AwardBoxInterface.awardBoxInfo.astInfoList ) {

                        if ( ( item.bID == res.bID && item.bDrawType == res.bDrawType ) ||
                             ( item.bID == 0 && item.bDrawType == 0 ) ) {

                            LOGHelper.Log( "Find the correct awardboxinfo" );

                            item.bID            = res.bID;
                            item.bDrawType      = res.bDrawType;
                            item.bDrawTimes     = res.bDrawTimes;
                            item.bDrawType      = res.bDrawType;
                            item.dwLastDrawTime = res.dwLastDrawTime;
                            item.bPayDrawTimes  = res.bPayDrawTimes;

                            // 25s 和 白金 宝箱限定器逻辑
                            if ( res.bDrawType == 1 ) {
                                if ( res.bID == 1 || res.bID == 2 ) {
                                    double now = JALBEREN.ServerTime.CurrentTime;
                                    TimeSpan ts = TimeSpan.FromSeconds( now - item.dwLastDrawTime);
                                    int interval = ( int ) ( ( res.bID == 1 ? AwardBoxInterface.bronzeBoxDrawOneCond.dwInteval : AwardBoxInterface.goldBoxDrawOneCond.dwInteval ) );

                                    if ( item.dwLastDrawTime != 0 && ts.Days * 24 + ts.Hours > 50 ) {
                                        // error. out
                                        LOGHelper.LogError( "MallMsgProcess AwardBox Draw Time error ! " );
                                        LOGHelper.LogError( "RoleID:" + CoreEntry.gameContext.playerRoleId + ", lastDrawTime:" + item.dwLastDrawTime + ", interval:" + interval + ", nowTimeStamp:" + now );
                                    }
                                }
                            }

                            break;
                        }

                    }
                    
                    // 刷新界面
                    CoreEntry.uiMgr.DataRoot.AwardBoxInfo.RefreshBoxInfo();
                    CoreEntry.uiMgr.DataRoot.AwardBoxInfo.RefreshAwardList( res );

                    if ( TopgradHoerCtrl.Instance != null ) {
                        TopgradHoerCtrl.Instance.OpenBoxAward();
                    }


                    // 通知 接收抽奖结果
                    Messenger.Broadcast( "UI_DrawAwardBoxSuccess" );

                } else {
                    // A non-zero dwResult or a missing result body lands here; like the error
                    // path, this clears ProhibitUI.
                    string drawRetCheck = string.Empty;


                    LOGHelper.Log( "Draw AwardBox Return Fail, Res is:" + drawRetCheck );
                    UICamera.ProhibitUI = false;

                }



            }
        }

        #endregion

        #region 购买物品
        // -------------------------------------------------
        /// <summary>
        /// 购买道具 (支持批量)
        /// 1.购买值类型道具 WareID = 价值类型，WareNum = 价值数量，比如购买50点券， WareID = 1024 WareNum=50
        /// 2.购买实物道具时 WareNum 必须为1 
        /// </summary>
        public void BuyWareItemReq( MobaResDBMeta.Shop shopType, uint Id, uint buyId, uint wareID, int wareNum, MobaResDBMeta.MoneyType moneyType, uint totalPrice )
        {
            // Without a successful login, a network-error tip shows for 1.5 seconds and nothing is
            // sent.
            if ( CoreEntry.gameContext.loginLogic.LoginStatus != JALBEREN.LOGINSTATUS.LoginSuccess )
            {
                string hitMsg = CoreEntry.dataMgr.GetString( "SYSTEM_NETWORK_ERROR" );
                TipsMgr.ShowSysTips( hitMsg, null, string.Empty, 1.5f );
                return;
            }

            MOBAProtocol.CSMsgReqBodyUnion reqUnion = new MOBAProtocol.CSMsgReqBodyUnion();
            reqUnion.construct( (long)CSMsgID.MSGID_CS_SHOP_MALL_BUY_WARE_REQ );
            // Ids and counts are narrowed to the protocol field widths (ushort, byte); stCheck
            // carries the money type, total price, ware id and count along with the purchase.
            reqUnion.stBuyWareReq.wShopID = (ushort)shopType;
            reqUnion.stBuyWareReq.wBuyID = (ushort)buyId;
            reqUnion.stBuyWareReq.stCheck.bCheckMoneyType = (byte)moneyType;
            reqUnion.stBuyWareReq.stCheck.dwCheckMoneyValue = totalPrice;
            reqUnion.stBuyWareReq.stCheck.dwWareID = Id;
            reqUnion.stBuyWareReq.stCheck.wWareNum = (ushort)wareNum;

            CoreEntry.NetConnect.SendMsg( (MOBAProtocol.CSMsgID)CSMsgID.MSGID_CS_SHOP_MALL_BUY_WARE_REQ, 0, reqUnion );

            // Recorded after sending, so ShopCache always holds the money type of the latest
            // purchase request.
            ShopCache.curBuyMoneyType = moneyType;

            LOGHelper.Log( "Send BuyWareItemReq: ", wareID, ", WareNum:", wareNum );
        }


        /// <summary>
        /// BuyWareItem响应
        /// </summary>
        public void BuyWareItemReponse( MOBAProtocol.CSMsgID msgId,
                                          MOBAProtocol.ErrCodeDefine retCode,
                                          MOBAProtocol.CSMsgResUnion msgUnion )
        {
            // Logged before the message id is checked, so every buy response is recorded.
            LOGHelper.Log( "购买物品响应 Recv BuyWareItemReponse: ", msgUnion.stResOK );
            if ( msgId == MOBAProtocol.CSMsgID.MSGID_CS_SHOP_MALL_BUY_WARE_RES )
            {
                if ( msgUnion.stResOK != null )
                {
                    MOBAProtocol.CSShopMallBuyWareRes res = msgUnion.stResOK.stBody.stShopMallBuyWareRes;
                    if ( res != null )
                    {
                        CoreEntry.gameContext.MallInfo.OnBuyResponse( res );
                    }
                }
            }
            // EndBuyGoods runs for every buy response, including failures and missing bodies, and
            // gets the return code as an int, so the buy flow is closed whatever the outcome.
            CoreEntry.gameContext.MallInfo.EndBuyGoods( (int)retCode );
        }
        #endregion

        #region 请求商城列表
        // ------------------------------------------------
        /// <summary>
        ///  请求商城货物列表
        /// </summary>
        public void ShopMallListReq()
        {
            // Requests inside the ten-second window are dropped without being queued.
            if ( !IsRefreshShopMallList() )
                return;

            MOBAProtocol.CSMsgReqBodyUnion reqUnion = new MOBAProtocol.CSMsgReqBodyUnion();

            reqUnion.construct( 157 );

            CoreEntry.NetConnect.SendMsg( MOBAProtocol.CSMsgID.MSGID_CS_SHOP_MALL_LIST_REQ, 0, reqUnion );

            // The timestamp is set only after a send, so a request refused by the throttle does
            // not extend the window.
            s_lastRefreshShopMallListTime = DateTime.Now.Ticks;

            LOGHelper.Log( "Shop Mall List Req @" + JALBEREN.ServerTime.Now.ToString( "hh:mm:ss.fff" ) );
        }

        /// <summary>
        /// ShopMall list响应
        /// </summary>
        public void ShopMallListResponse( MOBAProtocol.CSMsgID msgId,
                                          MOBAProtocol.ErrCodeDefine retCode,
                                          MOBAProtocol.CSMsgResUnion msgUnion )
        {
            // Responses without an OK body are ignored, and MallInfo keeps its previous goods
            // data.
            if ( msgId == MOBAProtocol.CSMsgID.MSGID_CS_SHOP_MALL_LIST_RES && msgUnion.stResOK != null )
            {
                LOGHelper.Log( "商城列表响应 Shop Mall List Response@" + JALBEREN.ServerTime.Now.ToString( "hh:mm:ss.fff" ) );
                MOBAProtocol.CSGetShopMallListRes res = msgUnion.stResOK.stBody.stGetShopMallListRes;

                CoreEntry.gameContext.MallInfo.OnMallGoodsRes( res );
            }
        }
        #endregion

        #region 打开或转化随机礼包
        /// <summary>
        /// 打开或转化随机礼包
        /// </summary>
        public void OpSaleRandomGiftReq( RandomGiftOpParam param )
        {
            if ( CoreEntry.gameContext.loginLogic.LoginStatus != JALBEREN.LOGINSTATUS.LoginSuccess ) {
                string hitMsg = CoreEntry.dataMgr.GetString( "SYSTEM_NETWORK_ERROR" );
                TipsMgr.ShowSysTips( hitMsg, null, string.Empty, 1.5f );
                return;
            }
            // Stored before sending so the response handler can route the result; a second request
            // before the first reply replaces it.
            this.OpRandomGiftParam = param;

            
            MOBAProtocol.CSMsgReqBodyUnion reqUnion = new MOBAProtocol.CSMsgReqBodyUnion();
            reqUnion.construct( 244 );
            // Op type, ware id and count are narrowed to byte and ushort fields.
            reqUnion.stOpenRandomValueGiftReq.bOptype = (byte)param.opType;
            reqUnion.stOpenRandomValueGiftReq.dwWareID = param.itemId;
            reqUnion.stOpenRandomValueGiftReq.wNum = (ushort)param.itemNum;
            CoreEntry.NetConnect.SendMsg( MOBAProtocol.CSMsgID.CS_MSGID_OPEN_RANDOM_VALUE_GIFT_REQ, 0, reqUnion );

            LOGHelper.Log( "[MallMsgProcess] Send OpSaleRandomGiftReq: " ,  ", type:" , param.opType , ", ID" , param.itemId , ", Num:",  param.itemNum );
        }
        /// <summary>
        /// 打开或转化随机礼包
        /// </summary>
        private void OpSaleRandomGiftResponse( MOBAProtocol.CSMsgID msgId,
                                           MOBAProtocol.ErrCodeDefine errCode,
                                           MOBAProtocol.CSMsgResUnion msgUnion )
        {
            LOGHelper.Log( "Recv OpSaleRandomGiftResponse: " , errCode.ToString()  );
            if ( msgId == MOBAProtocol.CSMsgID.CS_MSGID_OPEN_RANDOM_VALUE_GIFT_RES && msgUnion.stResOK != null ) {
                MOBAProtocol.CSOpenRandomValueGiftRes res = msgUnion.stResOK.stBody.stOpenRandomValueGiftRes;

                if ( res != null && this.OpRandomGiftParam != null ) {
                    this.OpRandomGiftParam.result = res;

                    // Only op type 1 opens a window. The shop opens SpringTreasureBoxTips with the
                    // whole parameter when items dropped, or else MallItemTips with its inner
                    // param. The bag chooses between SaleBagRandomGiftDetail and
                    // SaleBagOnlyRandomGiftDetail the same way. Other op types only store the
                    // result.
                    if ( res.bOptype == 1 ) {
                        if ( this.OpRandomGiftParam.system == RandomGiftOpParam.OpRandomGiftSys.ShopSystem ) {
                            if ( res.bDropNum > 0 ) {
                                CoreEntry.uiMgr.EnableInterface( "SpringTreasureBoxTips", this.OpRandomGiftParam, false );
                            } else {
                                CoreEntry.uiMgr.EnableInterface( "MallItemTips", this.OpRandomGiftParam.param, false );
                            }
                        } else if ( this.OpRandomGiftParam.system == RandomGiftOpParam.OpRandomGiftSys.BagSystem ) {
                            if ( res.bDropNum > 0 ) {
                                CoreEntry.uiMgr.EnableInterface( "SaleBagRandomGiftDetail", this.OpRandomGiftParam, false );
                            } else {
                                CoreEntry.uiMgr.EnableInterface( "SaleBagOnlyRandomGiftDetail", this.OpRandomGiftParam, false );
                            }
                        }
                        
                    }
                }
            }
            // Cleared on every response, including errors, so a later reply that arrives without a
            // new request does nothing.
            this.OpRandomGiftParam = null;
        }
        #endregion
    }
}
