/*
 * Opens and closes the hero skin screen together with the Money interface through UIManager's
 * multi-interface calls. These calls take parallel lists of names, flags and parameters, matched
 * by index. Entry checks whether HeroSkinPanel still exists before it sets the panel's flag and
 * param. Exit and Hide close both interfaces.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄皮肤UI入口逻辑
/// </summary>
public class HeroSkinEntryLogic : UIEntryLogic 
{
    public HeroSkinEntryLogic(UIEntryFun entryFun)
        : base(entryFun)
    {

    }

    public override void Entry(object param = null)
    {
        // The base Entry gets null, and the caller's param goes only to HeroSkinPanel.
        base.Entry(null);

        List<string> UINames = new List<string>();
        List<bool> UIOpens = new List<bool>();
        List<object> UIparams = new List<object>();

        UINames.Add("Money");
        UIOpens.Add(false);
        UIparams.Add(null);

        UINames.Add("HeroSkinPanel");

        //判断之前的系统是否没退出干净
        if (JALBEREN.UIManager.Instance.GetInterface("HeroSkinPanel") == null)
        {
            // A panel that does not exist yet gets the caller's param with flag false. An existing
            // panel gets flag true and no param.
            UIOpens.Add(false);
            UIparams.Add(param);
        }
        else
        {
            UIOpens.Add(true);
            UIparams.Add(null);
        }
        

        JALBEREN.UIManager.Instance.EnableMultyInterface(UINames, UIOpens, UIparams);
    }

    public override void Exit()
    {
        List<string> UINames = new List<string>();
        UINames.Add("Money");
        UINames.Add("HeroSkinPanel");

        List<bool> UIOpens = new List<bool>();
        // The flags pair with the names by index: true for Money and false for HeroSkinPanel.
        UIOpens.Add(true);
        UIOpens.Add(false);

        JALBEREN.UIManager.Instance.DisableMultyInterface(UINames, UIOpens);

        base.Exit();
    }

    public override void Hide()
    {
        List<string> UINames = new List<string>();
        UINames.Add("Money");
        UINames.Add("HeroSkinPanel");

        // Hide passes null where Exit passes a flag list.
        JALBEREN.UIManager.Instance.DisableMultyInterface(UINames, null);
        base.Hide();
    }

    /// <summary>
    /// 对一些占用层级比较多的GameObject进行隐藏显示
    /// </summary>
    /// <param name="isShow">1 显示 0 隐藏</param>
    /// <returns></returns>
    private bool ResetGameObjectPos(bool isShow)
    {
        // The object toggled is the HeroSkinPanel interface. The method returns false when that
        // interface does not exist.
        GameObject moneyGameObject = JALBEREN.UIManager.Instance.GetInterface("HeroSkinPanel");
        if (moneyGameObject != null)
        {
            moneyGameObject.SetActive(isShow);
            return true;
        }

        return false;
    }
}
