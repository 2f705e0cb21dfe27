// Stand-in for the iMSDK adapter's pay service (the billing side). A payment is built into the
// Midas pay request and answered on a later frame: unpaid (the player did not pay) unless a test
// has set the next answer to paid with SetNextPaymentPaid. Payments need the service initialized.
using System.Collections.Generic;
using Apollo;
using Tencent.iMSDK;

namespace iMSDKAdapter
{
    public class IMSDKPayService : IiMSDKPayService
    {
        public event PayInitializeHandle InitializeEvent;
        public event PayEventHandle PayEvent;

        private static bool s_nextPaid;
        private IMSDKPayInitInfo m_initInfo;

        public IMMidasPayContent LastRequest { get; private set; }

        // A test's own call: the next payment is answered as paid.
        public static void SetNextPaymentPaid(bool paid)
        {
            s_nextPaid = paid;
        }

        public bool Initialize(ApolloBufferBase initInfo)
        {
            m_initInfo = initInfo as IMSDKPayInitInfo;
            bool ok = m_initInfo != null && !string.IsNullOrEmpty(m_initInfo.OpenId);
            if (InitializeEvent != null)
            {
                InitializeEvent(ok ? ApolloResult.Success : ApolloResult.Failure);
            }
            return ok;
        }

        public bool Pay(ApolloBufferBase payInfo)
        {
            IMSDKPayInfo info = payInfo as IMSDKPayInfo;
            if (info == null || m_initInfo == null)
            {
                return false;
            }
            IMMidasPayContent request = iMSDKCommon.ConvertToIMMidasPayContent(info);
            LastRequest = request;
            bool paid = s_nextPaid;
            s_nextPaid = false;

            Dictionary<string, object> reply = new Dictionary<string, object>();
            reply["retCode"] = paid ? 1 : 3;
            reply["retMsg"] = paid ? "pay success" : "not paid";
            reply["payState"] = paid ? 0 : 2;
            reply["provideState"] = paid ? 0 : -1;
            reply["payChannel"] = IMPayResult.PayChannelDef.PAYCHANEL_GOOGLE_WALLET;
            reply["realSaveNum"] = paid ? info.Quantity : 0;
            reply["extendInfo"] = request.Extras;
            IMMidasPayResult result = new IMMidasPayResult(Tencent.iMSDK.MiniJSON.Json.Serialize(reply));

            IMSDKPayResponseInfo response = iMSDKCommon.ConvertFromIMMidasPayResult(result);
            response.OpenId = request.OpenId;
            response.OpenKey = request.OpenKey;
            response.SessionId = request.SessionId;
            response.SessionType = request.SessionType;
            response.Pf = request.Pf;
            response.PfKey = request.PfKey;
            response.ProductId = request.ProductId;
            response.PayItem = info.PayItem;
            response.ZoneId = request.ZoneId;
            IMSDKNative.Post(() => { if (PayEvent != null) PayEvent(response); });
            return true;
        }

        // Every product asked for is on sale.
        public void GetProducts(List<string> ProductIds, GetProductsCallBack callback)
        {
            List<string> products = ProductIds != null ? new List<string>(ProductIds) : new List<string>();
            IMSDKNative.Post(() => { if (callback != null) callback(m_initInfo != null ? ApolloResult.Success : ApolloResult.Failure, products); });
        }

        // No month card was bought.
        public void GetMP(IMSDKPayInfo payInfo, GetMPCallBack callBack)
        {
            Dictionary<string, object> reply = new Dictionary<string, object>();
            reply["retCode"] = 3;
            reply["retMsg"] = "no month card";
            reply["openId"] = payInfo != null ? payInfo.OpenId : null;
            reply["productId"] = payInfo != null ? payInfo.ProductId : null;
            IMSDKPayResponseInfo response = iMSDKCommon.ConvertFromIMIAPMPResult(new IMIAPMPResult(Tencent.iMSDK.MiniJSON.Json.Serialize(reply)));
            IMSDKNative.Post(() => { if (callBack != null) callBack(response); });
        }
    }
}
