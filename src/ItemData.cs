/*
 * Wraps one inventory item: an ID, a count that prefers the server record when one is attached,
 * and configuration fetched from BagCache on first read, with three factory methods for building
 * it from an ID, a server record or an award entry.
 */
using UnityEngine;
using MOBAProtocol;
using MobaResDBMeta;
using Moba;

// item的数据
public class ItemData
{
    public uint itemId;
    private uint num;

    private WareDescCompress itemConfig = null;
    private WareOneCS itemSeverData = null;

    //库存数量
    public uint itemNum
    {
        get
        {
            // Once server data is attached, reads come from it, so setting itemNum afterwards
            // changes num but not the returned value.
            if (null != itemSeverData)
            {
                return itemSeverData.wNum;
            }
            return num;
        }
        set { num = value; }
    }

    //配置数据
    public WareDescCompress ItemConfig
    {
        get
        {
            // A null result from BagCache is not cached, so the lookup is repeated on the next
            // read.
            if (null == itemConfig)
            {
                itemConfig = BagCache.GetWareConfig(itemId);
            }
            return itemConfig;
        }
        set
        {
            itemConfig = value;
        }
    }

    //网络数据
    public WareOneCS ItemSeverData
    {
        get { return itemSeverData; }
        set { itemSeverData = value; }
    }

    public static ItemData CreateItemDataById(uint itemID)
    {
        ItemData data = new ItemData();
        data.itemId = itemID;
        return data;
    }

    public static ItemData CreateItemDataBySeverData(WareOneCS sData)
    {
        ItemData data = new ItemData();
        data.itemId = sData.dwID;
        data.ItemSeverData = sData;
        return data;
    }

    public static ItemData CreateItemDataByAwardList(Moba.AwardItem item)
    {
        ItemData data = new ItemData();
        data.itemId = (uint)item.ItemID;
        // Config is loaded at creation here, unlike the other factories, which leave it to the
        // first ItemConfig read.
        data.itemConfig = BagCache.GetWareConfig((uint)item.ItemID);
        // The count goes through Convert.ToInt32 before the uint cast, so ItemNum must be
        // convertible to an int.
        data.itemNum = (uint)System.Convert.ToInt32(item.ItemNum);
        return data;
    }
}
