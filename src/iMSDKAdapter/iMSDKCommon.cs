/*
 * Translates between the Apollo layer's types and the iMSDK types in both directions, using only
 * stateless static methods. Result codes from iMSDK go through fixed switch tables into an
 * ApolloResult, and the original iMSDK code and message and the third-party code and message are
 * carried along unchanged. Pay requests are built from IMSDKPayInfo into the SDK's content
 * objects, and pay results are copied back into IMSDKPayResponseInfo, each using one of the two
 * result-code tables. The platform and channel conversions read the adapter-wide
 * iMSDKAdapter.SDKType, so the strings they return depend on what it holds at call time.
 */
using Apollo;
using Tencent.iMSDK;

namespace iMSDKAdapter {
    public class iMSDKCommon {

        /// <summary>
        /// Maps an IMResult's RetCode onto an ApolloResult RetCode through a many-to-one table.
        /// Several source codes share one target: 9010 and 2011 both give 30017, and 3, 5, 8 and 9
        /// all give 1. A null result throws a NullReferenceException when the switch reads RetCode.
        /// </summary>
        public static ApolloResult ConvertFromIMResult(IMResult result) {
            ApolloResult apolloResult = new ApolloResult();
            switch(result.RetCode) {
            case 9001:
                apolloResult.RetCode = 30010;
                break;
            case 9002:
                apolloResult.RetCode = 30011;
                break;
            case 9003:
                apolloResult.RetCode = 30012;
                break;
            case 9004:
                apolloResult.RetCode = 30013;
                break;
            case 9005:
                apolloResult.RetCode = 30014;
                break;
            case 9006:
                apolloResult.RetCode = 30015;
                break;
            case 9007:
                apolloResult.RetCode = 30016;
                break;
            case 9010:
            case 2011:
                apolloResult.RetCode = 30017;
                break;
            case 9014:
            case 2002:
                apolloResult.RetCode = 30018;
                break;
            case 9015:
                apolloResult.RetCode = 30019;
                break;
            case 9016:
                apolloResult.RetCode = 30020;
                break;
            case 9017:
                apolloResult.RetCode = 30021;
                break;
            case 9019:
                apolloResult.RetCode = 30022;
                break;
            case 9026:
                apolloResult.RetCode = 30023;
                break;
            case 9027:
                apolloResult.RetCode = 30024;
                break;
            case 9028:
                apolloResult.RetCode = 30025;
                break;
            // Source code 0 lands here, so RetCode 0 yields 6, while 1 and 2001 yield 0 in the
            // next case; ConvertFromIMResult_AOSPay maps 0 differently.
            case 9032:
            case 2005:
            case 0:
                apolloResult.RetCode = 6;
                break;
            case 1:
            case 2001:
                apolloResult.RetCode = 0;
                break;
            case 2:
                apolloResult.RetCode = 12;
                break;
            case 3:
            case 5:
            case 8:
            case 9:
                apolloResult.RetCode = 1;
                break;
            case 4:
                apolloResult.RetCode = 2;
                break;
            case 6:
                apolloResult.RetCode = 3;
                break;
            case 7:
                apolloResult.RetCode = 11;
                break;
            case 10:
                apolloResult.RetCode = 21;
                break;
            case 2003:
                apolloResult.RetCode = 30026;
                break;
            case 2004:
            case 2010:
                apolloResult.RetCode = 30027;
                break;
            case 1000:
                apolloResult.RetCode = 30001;
                break;
            case 1001:
                apolloResult.RetCode = 30002;
                break;
            case 1004:
                apolloResult.RetCode = 30003;
                break;
            case 1007:
                apolloResult.RetCode = 10;
                break;
            case 1200:
            case 9999:
                apolloResult.RetCode = 10000;
                break;
            // Unlisted codes, including negative ones, fall to 1, the same value that 3, 5, 8 and
            // 9 produce. An output of 1 therefore does not identify the source code; the
            // untranslated iMSDK fields copied below still carry it.
            default:
                apolloResult.RetCode = 1;
                break;
            }
            // Only RetCode is translated. The raw iMSDK code and message and the third-party code
            // and message are copied as they are, so callers can still see the exact source
            // values.
            apolloResult.Extend = result.IMSDKRetCode;
            apolloResult.Message = result.IMSDKRetMsg;
            apolloResult.ThirdCode = result.ThirdRetCode;
            apolloResult.ThirdMessage = result.ThirdRetMsg;
            return apolloResult;
        }

        /// <summary>
        /// Smaller table, used for pay results by ConvertFromIMPayResult. On shared codes it
        /// disagrees with ConvertFromIMResult: RetCode 0 gives 0 here but 6 there, RetCode 1 gives
        /// 1 here through the default but 0 there, and -1 appears only here, giving 6. Codes 2001
        /// to 2005 map the same way in both tables.
        /// </summary>
        public static ApolloResult ConvertFromIMResult_AOSPay(IMResult result) {
            ApolloResult apolloResult = new ApolloResult();
            switch(result.RetCode) {
            case -1:
                apolloResult.RetCode = 6;
                break;
            case 0:
                apolloResult.RetCode = 0;
                break;
            case 2:
                apolloResult.RetCode = 12;
                break;
            case 2001:
                apolloResult.RetCode = 0;
                break;
            case 2002:
                apolloResult.RetCode = 30018;
                break;
            case 2003:
                apolloResult.RetCode = 30026;
                break;
            case 2004:
                apolloResult.RetCode = 30027;
                break;
            case 2005:
                apolloResult.RetCode = 6;
                break;
            default:
                apolloResult.RetCode = 1;
                break;
            }
            // Same pass-through of the raw iMSDK and third-party fields as in ConvertFromIMResult.
            apolloResult.Extend = result.IMSDKRetCode;
            apolloResult.Message = result.IMSDKRetMsg;
            apolloResult.ThirdCode = result.ThirdRetCode;
            apolloResult.ThirdMessage = result.ThirdRetMsg;
            return apolloResult;
        }

        /// <summary>
        /// Extracts the integer that follows "thirdCode=" in a query-style message, ending at the
        /// next '&amp;'. For "a=1&amp;thirdCode=123&amp;b=2", thirdPos is 4 and the '&amp;' is at
        /// 17. Since 17-4=13 exceeds 10, Substring(14, 3) gives "123", which is returned as 123.
        /// Returns 0 for null or empty input, a missing key, a key with no '&amp;' after it, or
        /// text that is not a valid int.
        /// </summary>
        public static int GetThirdCodeFromIMSDKRetMsg(string retMsg) {
            int thirdCode = 0;
            if(!string.IsNullOrEmpty(retMsg)) {
                int thirdPos = retMsg.IndexOf("thirdCode=", 0);
                int paramCharPos = thirdPos >= 0 ? retMsg.IndexOf("&", thirdPos) : -1;
                // The gap must exceed 10, the length of "thirdCode=", so that at least one
                // character sits between the key and the '&'. For "thirdCode=&" the gap is exactly
                // 10, and the message is skipped.
                if(thirdPos >= 0 && paramCharPos > 0 && (paramCharPos - thirdPos > 10)) {
                    string retCodeString = retMsg.Substring(thirdPos + 10, paramCharPos - thirdPos - 10);
                    // Parse failures, such as non-digits or overflow, are swallowed and leave
                    // thirdCode at 0. A returned 0 can therefore mean either a real 0 or a
                    // failure.
                    try {
                        thirdCode = int.Parse(retCodeString);
                    } catch {//catch all ex error.
                    }
                }
            }
            return thirdCode;
        }

        /// <summary>
        /// Because the attribute's error flag is true, any call to this method is a compile-time
        /// error, and ConvertFromChannel is the usable lookup. Unlisted ids give
        /// ApolloPlatform.None.
        /// </summary>
        [System.ObsoleteAttribute("This API has been obsoleted, Please use ConvertFromChannel(string channel) instead ! ", true)]
        public static ApolloPlatform ConvertFromChannelId(int id) {
            switch(id) {
            case 1:
                return ApolloPlatform.Facebook;
            case 2:
                return ApolloPlatform.AppleGameCenter;
            case 3:
                return ApolloPlatform.GooglePlay;
            case 4:
                return ApolloPlatform.Wechat;
            case 5:
                return ApolloPlatform.Guest;
            case 8:
                return ApolloPlatform.Gmei;
            case 9:
                return ApolloPlatform.Link;
            case 12:
                return ApolloPlatform.Kakao;
            case 13:
                return ApolloPlatform.Garena;
            default:
                return ApolloPlatform.None;
            }
        }

        /// <summary>
        /// Maps a channel string back to an ApolloPlatform, and several prefixed variants collapse
        /// onto one platform: "GRN_GU", "Toy_GU" and "FLKK_GU" all give Guest. Matching is exact
        /// and case-sensitive. Null, empty or unlisted strings fall to None. For example, Guest
        /// under the Feiliu SDK type becomes "FLKK_GU" in ConvertToiMSDKType, and that string maps
        /// back to Guest here.
        /// </summary>
        public static ApolloPlatform ConvertFromChannel(string channel) {
            switch(channel) {
            case "GameCenter":
                return ApolloPlatform.AppleGameCenter;
            case "GooglePlay":
                return ApolloPlatform.GooglePlay;
            case "WeChat":
                return ApolloPlatform.Wechat;

            case "Facebook":
            case "GRN_FB":
            case "Toy_FB":
            case "MTO_FB":
            case "STV_FB":
                return ApolloPlatform.Facebook;

            case "Google":
            case "Toy_GO":
            case "MTO_GG":
            case "STV_GP":
                return ApolloPlatform.GooglePlus;

            case "Guest":
            case "GRN_GU":
            case "Toy_GU":
            case "FLKK_GU":
            case "MTO_GU":
            case "STV_GU":
                return ApolloPlatform.Guest;

            case "GM_UI":
                return ApolloPlatform.Gmei;
            case "Link":
                return ApolloPlatform.Link;
            case "FLKK":
                return ApolloPlatform.Kakao;
            case "GRN_Gas":
                return ApolloPlatform.Garena;
            case "GRN_BT":
                return ApolloPlatform.BeeTalk;
            case "Toy_TW":
                return ApolloPlatform.Twitter;
            case "Toy_EM":
                return ApolloPlatform.Email;
            case "Ralvilor":
                return ApolloPlatform.Ralvilor;
            case "MTO":
                return ApolloPlatform.MTO;
            case "STV":
                return ApolloPlatform.Stove;
            default:
                return ApolloPlatform.None;
            }
        }

        /// <summary>
        /// Turns the share message type into an integer code, 0 to 4 in the order TEXT,
        /// TEXT_DIALOG, LINK, LINK_DIALOG, IMAGE.
        /// </summary>
        public static int ConvertFromApolloMessageType(ApolloMessageType type) {
            if(type == ApolloMessageType.TEXT) {
                return 0;
            } else if(type == ApolloMessageType.TEXT_DIALOG) {
                return 1;
            } else if(type == ApolloMessageType.LINK) {
                return 2;
            } else if(type == ApolloMessageType.LINK_DIALOG) {
                return 3;
            } else if(type == ApolloMessageType.IMAGE) {
                return 4;
            } else {//兼容自定义分享类型。
                return 5;
            }
        }

        /// <summary>
        /// Picks a pay channel name from the SDK type. Types without a case, such as Toy or Stove,
        /// get the same value as Original.
        /// </summary>
        public static string GetPayChannel(IMSDKType type) {
            switch(type) {
            case IMSDKType.Original:
                return "MidasGoogle";
            case IMSDKType.Link:
                return "MidasLink";
            case IMSDKType.GMei:
                return "MidasGM";
            case IMSDKType.Feiliu:
                return "MidasFeiliu";
            case IMSDKType.Garena:
                return "MidasGarena";
            case IMSDKType.Ralvilor:
                return "MidasRalvilor";
            case IMSDKType.MTO:
                return "MidasMTO";
            default:
                return "MidasGoogle";
            }
        }

        /// <summary>
        /// Builds the pay request content by copying IMSDKPayInfo fields one to one, with these
        /// exceptions: AppId takes OfferId, SessionId and PfKey are fixed literals rather than
        /// values from payInfo, and Pf comes from IMSDKApi.Pay.GetPf. A null payInfo throws at the
        /// first field access.
        /// </summary>
        public static IMPayContent ConvertToIMPayContent(IMSDKPayInfo payInfo) {
            IMPayContent content = new IMPayContent();
            content.OpenId = payInfo.OpenId;
            content.OpenKey = payInfo.OpenKey;
            content.SessionId = "hy_gameid";
            content.SessionType = payInfo.SessionType;
            content.ZoneId = payInfo.ZoneId;
            // Pf comes from a call into the SDK on each conversion, using payInfo.OpenId and three
            // fixed strings, so its value depends on the OpenId set at call time.
            content.Pf = IMSDKApi.Pay.GetPf(payInfo.OpenId, "2001", "2011", "AppCode");
            content.PfKey = "pfkey";
            content.ProductId = payInfo.ProductId;
            content.ProductType = payInfo.ProductType;
            content.PayItem = payInfo.PayItem;
            content.IsDepositGameCoin = payInfo.IsDepositGameCoin;
            content.VarItem = payInfo.VarItem;
            content.AppId = payInfo.OfferId;
            content.Quantity = payInfo.Quantity;
            content.ResId = payInfo.ResId;
            content.Country = payInfo.Country;
            content.CurrencyType = payInfo.CurrencyType;
            return content;
        }

        /// <summary>
        /// Copies an IMPayResult into the shared response type, using the AOSPay code table for
        /// Result. Only billing, state and extend fields are assigned here; the session and product
        /// fields of the response are not set.
        /// </summary>
        public static IMSDKPayResponseInfo ConvertFromIMPayResult(IMPayResult payResult) {
            var response = new IMSDKPayResponseInfo();
            response.ErrorMsg = payResult.ErrorMsg;
            // payResult is passed where an IMResult is expected, so its RetCode and raw code and
            // message fields feed the AOSPay table directly.
            response.Result = ConvertFromIMResult_AOSPay(payResult);

            response.InnerCode = payResult.InnerCode;
            response.RetBillNo = payResult.RetBillNo;
            response.RealSaveNum = payResult.RealSaveNum;
            response.PayChannel = payResult.PayChannel;
            response.PayState = payResult.PayState;
            response.ProvideState = payResult.ProvideState;
            response.ExtendInfo = payResult.ExtendInfo;
            response.ExtendInfo1 = payResult.ExtendInfo1;
            response.ExtendInfo2 = payResult.ExtendInfo2;
            response.ExtendInfo3 = payResult.ExtendInfo3;
            return response;
        }

        /// <summary>
        /// Copies an IMIAPMPResult into the same response type. Unlike ConvertFromIMPayResult, it
        /// fills the session, product and bill fields and uses the general ConvertFromIMResult
        /// table, so a RetCode of 0 gives 6 here rather than 0.
        /// </summary>
        public static IMSDKPayResponseInfo ConvertFromIMIAPMPResult(IMIAPMPResult iapMPResult) {
            var response = new IMSDKPayResponseInfo();
            response.ErrorMsg = iapMPResult.ErrorMsg;
            response.Result = ConvertFromIMResult(iapMPResult);
            response.OpenId = iapMPResult.OpenId;
            response.OpenKey = iapMPResult.OpenKey;
            response.SessionId = iapMPResult.SessionId;
            response.SessionType = iapMPResult.SessionType;
            response.PayItem = iapMPResult.PayItem;
            response.ProductId = iapMPResult.ProductId;
            response.Pf = iapMPResult.Pf;
            response.PfKey = iapMPResult.PfKey;
            response.IsDepositGameCoin = iapMPResult.IsDepositGameCoin;
            response.ProductType = iapMPResult.ProductType;
            response.ZoneId = iapMPResult.ZoneId;
            response.VarItem = iapMPResult.VarItem;
            response.BillNo = iapMPResult.BillNo;
            response.TransactionId = iapMPResult.TransactionId;
            response.IsReprovide = iapMPResult.IsReprovide;
            response.GoodsInfo = iapMPResult.GoodsInfo;
            return response;
        }

        /// <summary>
        /// Counterpart of ConvertToIMPayContent for IMMidasPayContent. It sets the same fixed
        /// SessionId and PfKey literals and makes the same GetPf call, and it adds fields such as
        /// PayChannel, Extras and the request fields, which go into the lower-case members bizType,
        /// reqType and serviceCode.
        /// </summary>
        public static IMMidasPayContent ConvertToIMMidasPayContent(IMSDKPayInfo payInfo) {
            IMMidasPayContent content = new IMMidasPayContent();
            content.OfferId = payInfo.OfferId;
            content.OpenId = payInfo.OpenId;
            content.OpenKey = payInfo.OpenKey;
            content.Country = payInfo.Country;
            content.CurrencyType = payInfo.CurrencyType;
            content.ProductId = payInfo.ProductId;
            content.PayChannel = payInfo.PayChannel;
            content.ZoneId = payInfo.ZoneId;
            content.Extras = payInfo.Extras;

            content.SessionId = "hy_gameid";
            content.SessionType = payInfo.SessionType;
            content.PfKey = "pfkey";
            content.Pf = IMSDKApi.Pay.GetPf(payInfo.OpenId, "2001", "2011", "AppCode");
            content.bizType = payInfo.BizType;
            content.reqType = payInfo.ReqType;
            content.serviceCode = payInfo.ServiceCode;
            content.DrmInfo = payInfo.DrmInfo;
            content.DiscountId = payInfo.DiscountId;
            content.ResId = payInfo.ResId;
            content.BuyGameOrGoodsOrMonth = payInfo.BuyGameOrGoodsOrMonth;
            content.UserExtend = payInfo.UserExtend;
            content.Channel = payInfo.Channel;
            return content;
        }

        /// <summary>
        /// Maps a Midas pay result with the general code table. PayReserve1 to PayReserve3 are
        /// stored in ExtendInfo1 to ExtendInfo3, so callers read them in the same places as results
        /// from ConvertFromIMPayResult.
        /// </summary>
        public static IMSDKPayResponseInfo ConvertFromIMMidasPayResult(IMMidasPayResult payResult) {
            var response = new IMSDKPayResponseInfo();
            response.Result = ConvertFromIMResult(payResult);
            response.ErrorMsg = payResult.ErrorMsg;
            response.InnerCode = payResult.InnerCode;
            response.RetBillNo = payResult.RetBillNo;
            response.RealSaveNum = payResult.RealSaveNum;
            response.PayChannel = payResult.PayChannel;
            response.PayState = payResult.PayState;
            response.ProvideState = payResult.ProvideState;
            response.ExtendInfo = payResult.ExtendInfo;
            response.ExtendInfo1 = payResult.PayReserve1;
            response.ExtendInfo2 = payResult.PayReserve2;
            response.ExtendInfo3 = payResult.PayReserve3;
            return response;
        }

        //默认转换为iMSDK使用的登录类型
        public static string ConvertToiMSDKChannel(ApolloPlatform platform, bool isReal = false) {
            // The adapter-wide SDK type drives the branches below. isReal replaces it with
            // Original, so every SDK-dependent case takes its final else branch. For example,
            // Guest with SDKType Feiliu returns "FLKK", but with isReal true it returns "Guest".
            IMSDKType sdkType = iMSDKAdapter.SDKType;
            if(isReal) { //是否原生类型
                sdkType = IMSDKType.Original;
            }
            switch(platform) {
                case ApolloPlatform.Facebook:
                    // Under the Garena SDK type this platform returns "Garena", under Toy it
                    // returns "Toy", and under any other type it keeps its plain name.
                    if(sdkType == IMSDKType.Garena) {
                        return "Garena";
                    } else if(sdkType == IMSDKType.Toy) {
                        return "Toy";
                    } else {
                        return "Facebook";
                    }
                case ApolloPlatform.GooglePlus:
                    if(sdkType == IMSDKType.Toy) {
                        return "Toy";
                    } else {
                        return "Google";
                    }
                case ApolloPlatform.BeeTalk:
                    if(sdkType == IMSDKType.Garena) {
                        return "Garena";
                    } else {
                        return "BeeTalk";
                    }
                case ApolloPlatform.Twitter: {
                        if(sdkType == IMSDKType.Toy) {
                            return "Toy";
                        } else {
                            return "Twitter";
                        }
                    }
                case ApolloPlatform.Email:
                    if(sdkType == IMSDKType.Toy) {
                        return "Toy";
                    } else {
                        return "Email";
                    }
                case ApolloPlatform.Line:
                    if(sdkType == IMSDKType.Toy) {
                        return "Toy";
                    } else {
                        return "Line";
                    }
                // From here down to Gmei, each case returns a fixed string whatever the SDK type.
                // Gmei gives "GM" here, while ConvertToiMSDKType gives "GM_UI".
                case ApolloPlatform.AppleGameCenter:
                    return "GameCenter";
                case ApolloPlatform.GooglePlay:
                    return "GooglePlay";
                case ApolloPlatform.Garena:
                   return  "Garena";

                case ApolloPlatform.Link:
                    return "Link";

                case ApolloPlatform.Gmei:
                    return "GM";
                case ApolloPlatform.Guest:
                    if(sdkType == IMSDKType.Feiliu) {
                        return "FLKK";
                    } else if(sdkType == IMSDKType.Garena) {
                        return "Garena";
                    } else if(sdkType == IMSDKType.Toy) {
                        return "Toy";
                    } else {
                       return "Guest";
                    }
                case ApolloPlatform.Kakao:
                    if(sdkType == IMSDKType.Feiliu) {
                        return "FLKK";
                    } else {
                        return "Kakao";
                    }
                case ApolloPlatform.Toy:
                    return "Toy";
                case ApolloPlatform.Wechat:
                    return "WeChat";
                case ApolloPlatform.Ralvilor:
                    return "Ralvilor";
                case ApolloPlatform.MTO:
                    return "MTO";
                case ApolloPlatform.Stove:
                    return "Stove";
                // Unlisted platforms return "Unknown" here, whereas ConvertToiMSDKType returns an
                // empty string.
                default:
                    return "Unknown";
            }
        }

        //转换为iMSDK区分区服的登录类型
        public static string ConvertToiMSDKType(ApolloPlatform platform) {
            // Produces the SDK-qualified type string from iMSDKAdapter.SDKType, with no isReal
            // override. An empty string means the platform has no qualified form under the current
            // SDK type: Guest under Original gives string.Empty, while Guest under Stove gives
            // "STV_GU".
            switch(platform) {
                case ApolloPlatform.Facebook:
                    if(iMSDKAdapter.SDKType == IMSDKType.Toy) {
                        return "Toy_FB";
                    } else if(iMSDKAdapter.SDKType == IMSDKType.Garena) {
                        return "GRN_FB";
                    } else if(iMSDKAdapter.SDKType == IMSDKType.Stove) {
                        return "STV_FB";
                    } else {
                        return string.Empty;
                    }
                case ApolloPlatform.GooglePlus:
                    if(iMSDKAdapter.SDKType == IMSDKType.Toy) {
                        return "Toy_GO";
                    }else if(iMSDKAdapter.SDKType == IMSDKType.Stove) {
                        return "STV_GP";
                    } else {
                        return string.Empty;
                    }
                case ApolloPlatform.Twitter:
                    if(iMSDKAdapter.SDKType == IMSDKType.Toy) {
                        return "Toy_TW";
                    } else {
                        return string.Empty;
                    }
                case ApolloPlatform.Email:
                   if(iMSDKAdapter.SDKType == IMSDKType.Toy) {
                        return "Toy_EM";
                    } else {
                        return string.Empty;
                    }
                // This case ignores SDKType, as do Link and every case after it.
                case ApolloPlatform.Toy:
                    return "Toy_DE";
                case ApolloPlatform.Guest: {
                        if(iMSDKAdapter.SDKType == IMSDKType.Feiliu) {
                            return "FLKK_GU";
                        } else if(iMSDKAdapter.SDKType == IMSDKType.Garena) {
                            return "GRN_GU";
                        } else if(iMSDKAdapter.SDKType == IMSDKType.Toy) {
                            return "Toy_GU";
                        } else if(iMSDKAdapter.SDKType == IMSDKType.Stove) {
                            return "STV_GU";
                        } else {
                           return string.Empty;
                        }
                    }
                case ApolloPlatform.Link:
                    return "Link";
                case ApolloPlatform.Garena:
                    return "GRN_Gas";
                case ApolloPlatform.BeeTalk:
                    return "GRN_BT";
                case ApolloPlatform.Gmei:
                    return "GM_UI";
                case ApolloPlatform.Ralvilor:
                    return "Ralvilor";
                case ApolloPlatform.Stove:
                    return "STV";
                default:
                    return string.Empty;
            }
        }
    }
}
