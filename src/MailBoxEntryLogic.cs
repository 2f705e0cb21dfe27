/*
 * Opens, leaves and hides the mail box screen by giving the UI manager parallel lists of interface
 * names, flags and parameters. Entry first broadcasts that the mail and system red dots are
 * cleared, then enables the "Money" and "UI_MailBox" interfaces together. Exit and Hide close the
 * same two interfaces before calling the base class. MailBoxContentShow pairs a mail index with
 * its mail type so one mail can be named in a request.
 */
using System.Collections.Generic;
using UnityEngine;

public class MailBoxContentShow
{
    public int MailIndex;
    public MOBAProtocol.ROLE_MAIL_TYPE MailType;

    public MailBoxContentShow(int _mailIndex, MOBAProtocol.ROLE_MAIL_TYPE _mailType)
    {
        MailIndex = _mailIndex;
        MailType = _mailType;
    }
}

public class MailBoxEntryLogic : UIEntryLogic
{
    public MailBoxEntryLogic(UIEntryFun entryFun) : base(entryFun)
    {
    }

    public override void Entry(object param = null)
    {
        base.Entry(null);
        Messenger.Broadcast<MOBAProtocol.RedDotType, bool>("UI_RedDotInfoUpdateKeyValue", MOBAProtocol.RedDotType.RedDotType_Mail, false);
        Messenger.Broadcast<MOBAProtocol.RedDotType, bool>("UI_RedDotInfoUpdateKeyValue", MOBAProtocol.RedDotType.RedDotType_Sys, false);
        List<string> slist = new List<string>();
        List<bool> flist = new List<bool>();
        List<object> olist = new List<object>();
        slist.Add("Money");
        flist.Add(false);
        olist.Add(null);
        slist.Add("UI_MailBox");
        // The mail box flag is true only when that interface already exists. The parameter list
        // gets one entry in both branches, so it stays aligned with the name list.
        if (JALBEREN.UIManager.Instance.GetInterface("UI_MailBox") == null)
        {
            flist.Add(false);
            olist.Add(null);
        }
        else
        {
            flist.Add(true);
            olist.Add(null);
        }
        JALBEREN.UIManager.Instance.EnableMultyInterface(slist, flist, olist);
    }

    public override void Exit()
    {
        List<string> slist = new List<string>();
        slist.Add("Money");
        slist.Add("UI_MailBox");
        // Exit passes a flag for each interface (true for Money, false for the mail box), while
        // Hide passes null instead of a flag list.
        List<bool> flist = new List<bool>();
        flist.Add(true);
        flist.Add(false);
        JALBEREN.UIManager.Instance.DisableMultyInterface(slist, flist);
        base.Exit();
    }

    public override void Hide()
    {
        List<string> slist = new List<string>();
        slist.Add("Money");
        slist.Add("UI_MailBox");
        JALBEREN.UIManager.Instance.DisableMultyInterface(slist, null);
        base.Hide();
    }

    /// <summary>
    /// Moves the loaded mail box interface to the given local position and returns true; returns
    /// false and changes nothing when the interface is not loaded.
    /// </summary>
    private bool ResetGameObjectPos(Vector3 pos)
    {
        GameObject mailBox = JALBEREN.UIManager.Instance.GetInterface("UI_MailBox");
        if (mailBox != null)
        {
            mailBox.transform.localPosition = pos;
            return true;
        }
        return false;
    }
}
