// Game-server stand-in: the player's mails and red dots (see GameServer.cs). The mail list is
// answered from Mails; fetching a mail's attachment takes the mail out and sends its wares back;
// the red-dot requests read and clear RedDots.
using System.Collections.Generic;
using MOBAProtocol;

public partial class GameServer
{
    // The player's mails, and the red dots by type (status 1 shows).
    public readonly List<MailOneCS> Mails = new List<MailOneCS>();
    public readonly Dictionary<int, sbyte> RedDots = new Dictionary<int, sbyte>();
    // Energy the player has got from friends' SNG mails today.
    public uint EnergySum;

    private static byte MailBoxOf(MailOneCS mail)
    {
        switch ((ROLE_MAIL_TYPE)mail.bMailType)
        {
            case ROLE_MAIL_TYPE.ROLE_MAIL_USER:
            case ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_LEAGUE:
            case ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_REQUEST_PRESENT:
                return mail.bMailType;
        }
        return (byte)ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SYS;
    }

    [ServerHandler(CSMsgID.CSGET_MAIL_LIST_REQ)]
    private void OnGetMailList(Request req)
    {
        CSMsgResUnion res = new CSMsgResUnion();
        CSGetMailListRes list = res.stResOK.stBody.stGetMailListRes;
        list.wMailNum = (ushort)Mails.Count;
        for (int i = 0; i < Mails.Count; i++)
        {
            list.astMailList[i] = Mails[i];
        }
        req.Reply(CSMsgID.CSGET_MAIL_LIST_RES, res);
    }

    [ServerHandler(CSMsgID.CSFETCH_MAIL_ACCE_REQ)]
    private void OnFetchMailAcce(Request req)
    {
        CSFetchMailAcceReq fetch = req.Body.stFetchMailAcceReq;
        CSMsgResUnion res = new CSMsgResUnion();
        if (req.Fail != ErrCodeDefine.Err_OK)
        {
            req.Reply(CSMsgID.CSFETCH_MAIL_ACCE_RES, res);
            return;
        }
        CSFetchMailAcceRes got = res.stResOK.stBody.stFetchMailAcceRes;
        got.bMailType = fetch.bMailType;
        got.bFetchAll = fetch.bFetchAll;
        foreach (MailOneCS mail in Mails.ToArray())
        {
            if (MailBoxOf(mail) != fetch.bMailType || (fetch.bFetchAll == 0 && mail.iMailIndex != fetch.iMailIndex))
            {
                continue;
            }
            Mails.Remove(mail);
            got.aiMailIndex[got.bMailNum++] = mail.iMailIndex;
            for (int i = 0; i < mail.stAcce.bWareNum; i++)
            {
                AcceWareOneCS ware = mail.stAcce.astWareList[i];
                if (fetch.bMailType == (byte)ROLE_MAIL_TYPE.ROLE_MAIL_TYPE_SNG)
                {
                    EnergySum += ware.dwWareNum;
                }
                AcceWareOneCS sum = got.stAcce.astWareList[got.stAcce.bWareNum];
                sum.bWareType = ware.bWareType;
                sum.dwWareID = ware.dwWareID;
                sum.dwWareNum = ware.dwWareNum;
                got.stAcce.bWareNum++;
            }
        }
        got.dwEnergySum = EnergySum;
        ErrCodeDefine code = ErrCodeDefine.Err_OK;
        if (got.bMailNum == 0 && fetch.bFetchAll == 0)
        {
            code = ErrCodeDefine.MOBAErrCode_ParameterNotMatch;
        }
        req.Session.Push(CSMsgID.CSFETCH_MAIL_ACCE_RES, req.SubId, code, res);
    }

    [ServerHandler(CSMsgID.CSGET_RED_DOT_REQ)]
    private void OnGetRedDot(Request req)
    {
        sbyte type = req.Body.stGetRedDotReq.chRedDotType;
        CSMsgResUnion res = new CSMsgResUnion();
        CSGetRedDotRes dots = res.stResOK.stBody.stGetRedDotRes;
        foreach (KeyValuePair<int, sbyte> dot in RedDots)
        {
            if (type == -1 || dot.Key == type)
            {
                dots.astInfo[dots.chCount++] = new CSRedDotData { chRedDotType = (sbyte)dot.Key, chStatus = dot.Value };
            }
        }
        req.Reply(CSMsgID.CSGET_RED_DOT_RES, res);
    }

    [ServerHandler(CSMsgID.CSCLEAR_RED_DOT_REQ)]
    private void OnClearRedDot(Request req)
    {
        RedDots[req.Body.stClearRedDotReq.chRedDotType] = 0;
    }
}
