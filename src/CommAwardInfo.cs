/*
 * Turns award data from two sources into one display record of icon, border, name, description and
 * type label: configured table awards keyed by AwardType, and network drops keyed by
 * MainlandDropType. The table and network converters each switch on the type and fill the same
 * fields, sharing soulStone for ware items and the hero, skin and frame lookups. The DropDataOne
 * overload first pulls an ID and count out of the drop's per-type data, then calls the network
 * converter. Three static dictionaries, filled on first use, map between table, network and shop
 * types, and AcceWareOneCSToDropDataOne builds a DropDataOne from an AcceWareOneCS.
 */
using MOBAProtocol;
using Moba;
using MobaResDBMeta;
using System;
using System.Collections.Generic;

/// <summary>
/// A plain record whose public fields the static converters fill directly; any type no switch case
/// matches keeps the defaults below.
/// </summary>
public class CommAwardInfo
{
    /// <summary>
    /// The table path keeps the count it is given; the network Hero path always overwrites it with
    /// 1.
    /// </summary>
    public uint awardNum;
    /// <summary>
    /// Ware is only the starting value; both converters overwrite it, the network one through
    /// ConvertNetItemTypeToTable.
    /// </summary>
    public MobaResDBMeta.AwardType itemType = MobaResDBMeta.AwardType.Ware;
    public uint itemID;
    /// <summary>
    /// Display strings start empty so an award type with no matching case still yields empty text
    /// rather than null.
    /// </summary>
    public string awardName = string.Empty;
    public string awardBorder = string.Empty;
    public string awardIcon = string.Empty;
    public string awardFragment = string.Empty;
    public string dec = string.Empty;
    public string typeName = string.Empty;
    /// <summary>
    /// Set only by the Hero and MainlandDropType_Hero branches, and zero for every other award. Hero
    /// icon, name and description are looked up by this ID, not by itemID.
    /// </summary>
    public uint realHeroID;

    /// <summary>
    ///  是否是时限购买的英雄
    /// 
    /// </summary>
    public bool IsLimitHero
    {
        get
        {
            // Only Hero awards count, and only when itemID is above HeroCache.LIMIT_HERO_FLAG. This
            // is why hero lookups go through GetRealHeroIDBy instead of using itemID directly.
            if (this.itemType == AwardType.Hero && this.itemID > HeroCache.LIMIT_HERO_FLAG)
            {
                return true;
            }

            return false;
        }
    }
    /// <summary>
    ///  把表格配置的道具数据转换为本地显示用的数据
    /// </summary>
    /// <param name="itemID"></param>
    /// <param name="itemType"></param>
    /// <param name="num"></param>
    public static CommAwardInfo ConvertTableDataToLocalData(uint itemID, AwardType itemType, uint num = 0)
    {
        // itemID, itemType and num are stored before the switch because soulStone and the lookups
        // below read them back from backData.
        CommAwardInfo backData = new CommAwardInfo();
        backData.itemID = itemID;
        backData.itemType = itemType;
        backData.awardNum = num;
        // Types with no case here leave every display string empty.
        switch (itemType)
        {
            case AwardType.Money:
                // IDs 1, 2, 3, 4, 6, 7, 8 and 9 each pick their own text; any other ID, 5
                // included, falls to the last branch. Unlike the network path, ID 7 has its own
                // text here and IDs 4 and 6 use different keys.
                if (itemID == 1)
                {
                    backData.dec = UIGlobalMethods.GetTipsPromptBoxString(11633);
                    backData.typeName = Localization.Get("Text_BaseItemData_2");
                }
                else if (itemID == 2)
                {
                    backData.dec = Localization.Get("Text_BaseItemData_30");
                    backData.typeName = Localization.Get("Text_BaseItemData_2");
                }
                else if (itemID == 3)
                {
                    backData.dec = Localization.Get("Text_BaseItemData_32");
                    backData.typeName = Localization.Get("Text_BaseItemData_33");
                }
                else if (itemID == 4)
                {
                    backData.dec = Localization.Get("Text_BaseItemData_7");
                    backData.typeName = Localization.Get("Text_BaseItemData_8");
                }
                else if (itemID == 6)
                {
                    backData.dec = Localization.Get("Text_BaseItemData_11");
                    backData.typeName = Localization.Get("Text_BaseItemData_12");
                }
                else if (itemID == 7)
                {
                    backData.dec = Localization.Get("Text_BaseItemData_50");
                    backData.typeName = Localization.Get("Text_RunesCache_3");
                }
                else if (itemID == 8)
                {
                    backData.dec = UIGlobalMethods.GetTipsPromptBoxString(11635);
                    backData.typeName = Localization.Get("Text_BaseItemData_2");
                }
                else if (itemID == 9)
                {
                    backData.dec = UIGlobalMethods.GetTipsPromptBoxString(11738);
                    backData.typeName = Localization.Get("战队币");
                }
                else
                {
                    backData.dec = Localization.Get("Text_BaseItemData_23");
                    backData.typeName = Localization.Get("Text_BaseItemData_24");
                }

                // Icon and name come from ShopCache by the same ID whichever text branch ran, so
                // only dec and typeName vary with the ID.
                backData.awardIcon = ShopCache.GetMoneyItemIcon((int)backData.itemID);
                backData.awardBorder = "tongyong";
                backData.awardName = ShopCache.GetMoneyName((int)backData.itemID);
                break;
            case AwardType.Ware:
                // Ware awards get all five display fields from BagCache through soulStone.
                soulStone(itemID, backData);
                break;
            case AwardType.Hero:
                // The configured ID may carry the time-limit offset checked by IsLimitHero, so it
                // is turned into the real hero ID before any lookup.
                backData.realHeroID = HeroCache.GetRealHeroIDBy(backData.itemID);
                backData.awardIcon = HeroCache.GetHeroIcon((int)backData.realHeroID);

                HeroDescCompress heroInfo = HeroCache.GetHeroConfigByID((int)backData.realHeroID);
                // With no hero config the error is logged and awardBorder stays empty, but name,
                // description and icon lookups still run.
                if (null != heroInfo)
                {
                    backData.awardBorder = HeroCache.GetHeroBorder(heroInfo.bDefaultColor);
                }
                else
                {
                    LOGHelper.LogError("ConvertTableDataToLocalData error! is not HeroDesc! heroID = ", backData.itemID, " realHeroID = ", backData.realHeroID);
                }

                backData.awardName = HeroCache.GetHeroName((int)backData.realHeroID);
                backData.dec = HeroCache.GetHeroDesc((int)backData.realHeroID);
                backData.typeName = Localization.Get("Text_BaseItemData_17");
                break;
            case AwardType.Exp:   // 经验 
                backData.awardIcon = "sys_2";
                backData.awardBorder = "green";
                backData.awardName = Localization.Get("Text_BaseItemData_18");
                // The count is put in front of the localized text, so num = 150 gives "150"
                // followed by that text.
                backData.dec = num + Localization.Get("Text_BaseItemData_19");
                backData.typeName = "";
                break;
            case AwardType.Energy:
                backData.awardIcon = "energy_1";
                backData.awardBorder = "green";
                backData.awardName = Localization.Get("Text_BaseItemData_20");
                backData.dec = Localization.Get("Text_BaseItemData_21");
                backData.typeName = "";
                break;
            // Level has no network counterpart; ConvertTableItemTypeToNet sends it to Money.
            case AwardType.Level:     // 等级
                backData.awardIcon = "sys_1";
                backData.awardBorder = "green";
                backData.awardName = Localization.Get("Text_BaseItemData_22");
                backData.dec = Localization.Get("Text_BaseItemData_23");
                backData.typeName = Localization.Get("Text_BaseItemData_24");
                break;
            case AwardType.Skin:     // 皮肤
                {
                    // A skin is looked up by skin ID, but its icon and description also need the
                    // owning hero, found from the skin ID first.
                    int heroid = HeroSkinMgr.GetHeroIdBySkinId((int)backData.itemID);
                    backData.awardIcon = HeroCache.GetSkinIcon(heroid, (int)backData.itemID);
                    backData.awardBorder = "kuang";
                    backData.awardName = HeroSkinMgr.GetSkinNameByID((int)backData.itemID);
                    backData.dec = HeroCache.GetHeroName(heroid) + Localization.Get("Text_BaseItemData_25");
                    backData.typeName = Localization.Get("Text_BaseItemData_26");
                }
                break;
            case AwardType.LogoAndFrame:     // 头像和边框
                // For frames the border field carries the frame's own icon and awardIcon is left
                // empty.
                HeadBoderDec borderInfo = RoleHeadAndBorderMgr.GetBorderInfo((int)backData.itemID);
                if (null != borderInfo)
                {
                    backData.awardBorder = borderInfo.szIcon;
                    backData.awardName = borderInfo.szName;
                }
                else
                {
                    backData.awardBorder = "green";
                    backData.awardName = string.Empty;
                }

                backData.awardIcon = string.Empty;
                backData.typeName = Localization.Get("Text_BaseItemData_27");
                // When the frame is not found, dec keeps its empty default.
                if (null != borderInfo)
                    backData.dec = borderInfo.Source;

                break;
        }

        return backData;
    }

    // 把表格配置的道具数据转换为本地显示用的数据
    public static CommAwardInfo ConvertTableDataToLocalData(CommAward sData)
    {
        // Reads parameter, type and count from the CommAward row and reuses the table converter.
        return ConvertTableDataToLocalData(sData.dwAwardParam, (AwardType)sData.bAwardType, sData.dwAwardNum);
    }

    // 把网络发来的道具数据转换为本地显示用的数据
    public static CommAwardInfo ConvertNetDataToLocalData(uint itemID, MOBAProtocol.MainlandDropType itemType, uint num = 0)
    {
        CommAwardInfo backData = new CommAwardInfo();
        backData.itemID = itemID;
        backData.awardNum = num;
        // A drop type missing from the map is stored as Money, though the switch below then
        // matches no case and the text stays empty.
        backData.itemType = ConvertNetItemTypeToTable(itemType);

        switch (itemType)
        {
            case MainlandDropType.MainlandDropType_Money:
                // Same ID split as the table path except that ID 7 has no branch here and falls to
                // the last branch.
                if (itemID == 1) 
                {
                    backData.dec = UIGlobalMethods.GetTipsPromptBoxString(11633);
                    backData.typeName = Localization.Get("Text_BaseItemData_2");
                }
                else if (itemID == 2) 
                {
                    backData.dec = Localization.Get("Text_BaseItemData_30");
                    backData.typeName = Localization.Get("Text_BaseItemData_2");
                }
                else if (itemID == 3) 
                {
                    backData.dec = Localization.Get("Text_BaseItemData_32");
                    backData.typeName = Localization.Get("Text_BaseItemData_33");
                }
                else if (itemID == 4) 
                {
                    backData.dec = Localization.Get("Text_BaseItemData_34");
                    backData.typeName = Localization.Get("Text_BaseItemData_35");
                }
                else if (itemID == 6) 
                {
                    backData.dec = Localization.Get("Text_BaseItemData_38");
                    backData.typeName = Localization.Get("Text_BaseItemData_39");
                }
                else if (itemID == 8) 
                {
                    backData.dec = UIGlobalMethods.GetTipsPromptBoxString(11635);
                    backData.typeName = Localization.Get("Text_BaseItemData_2");
                }
                else if (itemID == 9)
                {
                    backData.dec = UIGlobalMethods.GetTipsPromptBoxString(11738);
                    backData.typeName = Localization.Get("战队币");
                }
                else 
                {
                    backData.dec = Localization.Get("Text_BaseItemData_40");
                    backData.typeName = Localization.Get("Text_BaseItemData_41");
                }

                // As on the table path, icon and name depend only on the ID.
                backData.awardIcon = ShopCache.GetMoneyItemIcon((int)backData.itemID);
                backData.awardBorder = "tongyong";
                backData.awardName = ShopCache.GetMoneyName((int)backData.itemID);
                break;
            case MainlandDropType.MainlandDropType_Ware:
                soulStone(itemID, backData);
                break;
            case MainlandDropType.MainlandDropType_Hero:
                // Resolves the real hero ID first, as the table path does, before icon, config,
                // name and description lookups.
                backData.realHeroID = HeroCache.GetRealHeroIDBy(backData.itemID);
                backData.awardIcon = HeroCache.GetHeroIcon((int)backData.realHeroID); 
                HeroDescCompress heroInfo = HeroCache.GetHeroConfigByID((int)backData.realHeroID);
                if (null != heroInfo)
                {
                    backData.awardBorder = HeroCache.GetHeroBorder(heroInfo.bDefaultColor);
                }
                else
                {
                    LOGHelper.LogError("ConvertNetDataToLocalData error! is not HeroDesc! heroID = ", backData.itemID, " realHeroID = ", backData.realHeroID);
                }

                backData.awardName = HeroCache.GetHeroName((int)backData.realHeroID);
                // Heroes always show a count of 1, whatever num was passed in.
                backData.awardNum = 1;
                backData.dec = HeroCache.GetHeroDesc((int)backData.realHeroID);
                backData.typeName = Localization.Get("Text_BaseItemData_42");
                break;
            case MainlandDropType.MainlandDropType_Exp:
                backData.awardIcon = "sys_2";
                backData.awardBorder = "green";
                backData.awardName = Localization.Get("Text_BaseItemData_43");
                // Uses awardNum, which equals num at this point, so the result matches the table
                // Exp case apart from its text keys.
                backData.dec = backData.awardNum + Localization.Get("Text_BaseItemData_44");
                backData.typeName = "";
                break;
            case MainlandDropType.MainlandDropType_Energy:
                backData.awardIcon = "energy_1";
                backData.awardBorder = "green";
                backData.awardName = Localization.Get("Text_BaseItemData_45");
                backData.dec = Localization.Get("Text_BaseItemData_46");
                backData.typeName = "";
                break;
            case MainlandDropType.MainlandDropType_Skin:
                {
                    int heroid = HeroSkinMgr.GetHeroIdBySkinId((int)backData.itemID);
                    backData.awardIcon = HeroCache.GetSkinIcon(heroid, (int)backData.itemID);
                    backData.awardBorder = "kuang";
                    backData.awardName = HeroSkinMgr.GetSkinNameByID((int)backData.itemID);
                    backData.dec = HeroCache.GetHeroName(heroid) + Localization.Get("Text_BaseItemData_47");
                    backData.typeName = Localization.Get("Text_BaseItemData_48");
                }
                break;
            case MainlandDropType.MainlandDropType_LogoAndFrame:
                HeadBoderDec borderInfo = RoleHeadAndBorderMgr.GetBorderInfo((int)backData.itemID);
                // Unlike the table path, dec is set in both branches here, to the frame's Source
                // or to empty.
                if (null != borderInfo)
                {
                    backData.awardBorder = borderInfo.szIcon;
                    backData.awardName = borderInfo.szName;
                    backData.dec = borderInfo.Source;
                }
                else
                {
                    backData.awardBorder = "green";
                    backData.awardName = string.Empty;
                    backData.dec = string.Empty;
                }

                backData.awardIcon = string.Empty;
                backData.typeName = Localization.Get("Text_BaseItemData_49");
                break;
        }

        return backData;
    }

    /// <summary>
    /// 魂石的挂件数据是一样子的..
    /// </summary>
    /// <param name="itemID"></param>
    /// <param name="backData"></param>
    static void soulStone(uint itemID, CommAwardInfo backData)
    {
        // Icon, border and type name read backData.itemID while name and description read the
        // itemID argument; both callers set backData.itemID to that argument first, so the two
        // agree.
        backData.awardIcon = BagCache.GetWareIconName(backData.itemID); 
        backData.awardBorder = BagCache.GetWareBorderName(backData.itemID);
        backData.typeName = BagCache.GetWareTypeName(BagCache.GetWareTypeById(backData.itemID));

        backData.awardName = BagCache.GetWareName(itemID);
        backData.dec = BagCache.GetWareDesc(itemID);
    }

    // 把网络发来的道具数据转换为本地显示用的数据
    public static CommAwardInfo ConvertNetDataToLocalData(DropDataOne stReward)
    {
        // Each drop type stores its ID and count in a different member of stData, so the switch
        // picks them out before the shared conversion.
        CommAwardInfo backData = null;
        uint itemID = 0;
        uint itemNum = 0;

        switch ((MainlandDropType)(stReward.bDropType))
        {
            case MainlandDropType.MainlandDropType_Money:
                // The money type byte serves as the ID, selecting the Money branch texts in the
                // converter.
                itemID = stReward.stData.stMoney.bMoneyType;
                itemNum = stReward.stData.stMoney.dwMoneyValue;
                break;
            case MainlandDropType.MainlandDropType_Ware:
                itemID = stReward.stData.stWare.dwID;
                itemNum = stReward.stData.stWare.wNum;
                break;
            case MainlandDropType.MainlandDropType_Hero:
                itemID = stReward.stData.stHero.wHeroID;
                itemNum = 1;
                break;
            // Exp and Energy carry only an amount, so itemID stays 0.
            case MainlandDropType.MainlandDropType_Exp:
                itemNum = (stReward.stData.dwExp);
                break;
            case MainlandDropType.MainlandDropType_Energy:
                itemNum = (stReward.stData.dwEnergy);
                break;
            case MainlandDropType.MainlandDropType_Skin:
                itemID = stReward.stData.stHeroSkin.dwID;
                itemNum = stReward.stData.stHeroSkin.wNum;
                break;
            case MainlandDropType.MainlandDropType_LogoAndFrame:
                // Writes the raw drop type to the log before reading the frame ID.
                LOGHelper.Log(stReward.bDropType + "***************");
                itemID = (uint)stReward.stData.stLogoFrame.iFrameID;
                itemNum = 1;
                break;
        }

        // An unmatched drop type arrives here with ID 0 and count 0 and comes back with empty
        // display strings.
        backData = ConvertNetDataToLocalData(itemID, (MainlandDropType)stReward.bDropType, itemNum);

        return backData;
    }

    /// <summary>
    /// Filled on the first ConvertNetItemTypeToTable call and reused afterwards.
    /// </summary>
    static Dictionary<MainlandDropType, MobaResDBMeta.AwardType> s_netItemTypeToTable = new Dictionary<MainlandDropType, AwardType>();
    /// <summary>
    /// 把网络类型转换为表格的物品类型
    /// </summary>
    /// <param name="dataType"></param>
    /// <returns></returns>
    public static MobaResDBMeta.AwardType ConvertNetItemTypeToTable(MainlandDropType dataType)
    {
        // An empty map means first use, so all seven entries are added once.
        if (s_netItemTypeToTable.Count <= 0)
        {
            s_netItemTypeToTable[MainlandDropType.MainlandDropType_Money] = AwardType.Money;
            s_netItemTypeToTable[MainlandDropType.MainlandDropType_Ware] = AwardType.Ware;
            s_netItemTypeToTable[MainlandDropType.MainlandDropType_Hero] = AwardType.Hero;
            s_netItemTypeToTable[MainlandDropType.MainlandDropType_Exp] = AwardType.Exp;
            s_netItemTypeToTable[MainlandDropType.MainlandDropType_Energy] = AwardType.Energy;
            s_netItemTypeToTable[MainlandDropType.MainlandDropType_Skin] = AwardType.Skin;
            s_netItemTypeToTable[MainlandDropType.MainlandDropType_LogoAndFrame] = AwardType.LogoAndFrame;
        }

        // An unmapped drop type returns Money, the same type Money maps to.
        MobaResDBMeta.AwardType backType = AwardType.Money;
        if (s_netItemTypeToTable.ContainsKey(dataType))
        {
            backType = s_netItemTypeToTable[dataType];
        }

        return backType;
    }

    static Dictionary<MobaResDBMeta.AwardType, MainlandDropType> s_tableItemTypeToNet = new Dictionary<AwardType, MainlandDropType>();
    /// <summary>
    /// 把表格类型转换为网络发来的物品类型
    /// </summary>
    /// <param name="dataType"></param>
    /// <returns></returns>
    public static MainlandDropType ConvertTableItemTypeToNet(MobaResDBMeta.AwardType dataType)
    {
        // Built lazily like the reverse map, with the same entries.
        if (s_tableItemTypeToNet.Count <= 0)
        {
            s_tableItemTypeToNet[MobaResDBMeta.AwardType.Money] = MainlandDropType.MainlandDropType_Money;
            s_tableItemTypeToNet[MobaResDBMeta.AwardType.Ware] = MainlandDropType.MainlandDropType_Ware;
            s_tableItemTypeToNet[MobaResDBMeta.AwardType.Hero] = MainlandDropType.MainlandDropType_Hero;
            s_tableItemTypeToNet[MobaResDBMeta.AwardType.Exp] = MainlandDropType.MainlandDropType_Exp;
            s_tableItemTypeToNet[MobaResDBMeta.AwardType.Energy] = MainlandDropType.MainlandDropType_Energy;
            s_tableItemTypeToNet[MobaResDBMeta.AwardType.Skin] = MainlandDropType.MainlandDropType_Skin;
            s_tableItemTypeToNet[MobaResDBMeta.AwardType.LogoAndFrame] = MainlandDropType.MainlandDropType_LogoAndFrame;
        }

        // Types with no entry, such as Level, come back as Money.
        MainlandDropType backType = MainlandDropType.MainlandDropType_Money;
        if (s_tableItemTypeToNet.ContainsKey(dataType))
        {
            backType = s_tableItemTypeToNet[dataType];
        }

        return backType;
    }

    /// <summary>
    ///  把购买到类型转换为奖励类型
    /// </summary>
    /// <returns></returns>
    private static Dictionary<MobaResDBMeta.ShopWareType, MobaResDBMeta.AwardType> s_ShopWareTypeToAwardType = new Dictionary<MobaResDBMeta.ShopWareType, AwardType>();
    public static AwardType ConvertShopWareTypeToTable(MobaResDBMeta.ShopWareType dataType)
    {
        if (s_ShopWareTypeToAwardType.Count <= 0)
        {
            s_ShopWareTypeToAwardType[MobaResDBMeta.ShopWareType.英雄碎片] = AwardType.Ware;
            s_ShopWareTypeToAwardType[MobaResDBMeta.ShopWareType.英雄] = AwardType.Hero;
            s_ShopWareTypeToAwardType[MobaResDBMeta.ShopWareType.道具] = AwardType.Ware;
            s_ShopWareTypeToAwardType[MobaResDBMeta.ShopWareType.英雄皮肤] = AwardType.Skin;
        }

        // Shop types with no entry come back as Ware, the same type both fragments and items map
        // to.
        MobaResDBMeta.AwardType backType = AwardType.Ware;
        if (s_ShopWareTypeToAwardType.ContainsKey(dataType))
        {
            backType = s_ShopWareTypeToAwardType[dataType];
        }

        return backType;
    }

    /// <summary>
    /// Packs a single AcceWareOneCS into the matching member of a DropDataOne so it can go through
    /// the DropDataOne converter.
    /// </summary>
    public static DropDataOne AcceWareOneCSToDropDataOne(AcceWareOneCS acce, int bChangeFlag = 0)
    {
        DropDataOne backData = new DropDataOne();
        // The ware type is copied unchanged, so its numbers must be the ones the converter later
        // casts to MainlandDropType.
        backData.bDropType = acce.bWareType;

        // Values 1, 2, 3, 4, 7, 8 and 9 each fill one member of stData; any other value leaves
        // stData as constructed.
        if (acce.bWareType == 1)
        {
            backData.stData.stMoney = new MoneyOne();
            // Narrowing casts here and below assume the ID fits a byte and counts and hero IDs fit
            // a ushort.
            backData.stData.stMoney.bMoneyType = (byte)acce.dwWareID;
            backData.stData.stMoney.dwMoneyValue = acce.dwWareNum;
        }
        else if (acce.bWareType == 2)
        {
            backData.stData.stWare = new WareOne();
            backData.stData.stWare.dwID = acce.dwWareID;
            backData.stData.stWare.wNum = (ushort)acce.dwWareNum;
        }
        else if (acce.bWareType == 3)
        {
            backData.stData.stHero = new DropHeroOne();
            backData.stData.stHero.wHeroID = (ushort)acce.dwWareID;
            // bChangeFlag is only written for hero drops; every other branch ignores it.
            backData.stData.stHero.bChangeFlag = (byte)bChangeFlag;
        }
        else if (acce.bWareType == 4)
        {
            // Exp and Energy keep only the amount; dwWareID is dropped for them.
            backData.stData.dwExp = acce.dwWareNum;
        }
        else if (acce.bWareType == 7)
        {
            backData.stData.dwEnergy = acce.dwWareNum;
        }
        else if (acce.bWareType == 8)
        {
            backData.stData.stHeroSkin = new WareOne();
            backData.stData.stHeroSkin.dwID = acce.dwWareID;
            backData.stData.stHeroSkin.wNum = (ushort)acce.dwWareNum;
        }
        else if (acce.bWareType == 9)
        {
            backData.stData.stLogoFrame = new DropLogoFrame();
            backData.stData.stLogoFrame.iFrameID = (int)acce.dwWareID;
            // The frame record also stores the ware type value itself, 9 on this branch.
            backData.stData.stLogoFrame.bType = acce.bWareType;
        }

        return backData;
    }
}
