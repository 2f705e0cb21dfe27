/*
 * Static store of ware counts by ID and money counts by type. Both are shared across the process,
 * and anything never set reads as 0. The goods exchange reply in ActivityInfo writes ware counts
 * through SetBagWareNum. A ware's name, description, icon, type and border come from its row in
 * the ware table through GetWareConfig. When the row is missing, these give an empty string, 0 or
 * the first border.
 */
using System.Collections.Generic;
using JALBEREN;
using MOBAProtocol;
using MobaResDBMeta;

/// <summary>
/// What the player's bag holds (the class its own file, BagCache.cs, does not hold): the wares,
/// their configs from the ware table, and the player's money by type.
/// </summary>
public class BagCache
{
	private static Dictionary<uint, uint> m_wareNum = new Dictionary<uint, uint>();
	private static Dictionary<MoneyType, uint> m_moneyNum = new Dictionary<MoneyType, uint>();
	/// <summary>
	/// The border is picked by quality index. Qualities 0 and 1 are both green and 4 is orange. A
	/// quality of 5 or more falls back to index 0.
	/// </summary>
	private static readonly string[] s_qualityBorders = { "green", "green", "blue", "purple", "orange" };

	public static uint GetBagWareNum(uint wareID)
	{
		uint num;
		return m_wareNum.TryGetValue(wareID, out num) ? num : 0;
	}

	public static void SetBagWareNum(uint wareID, uint num)
	{
		m_wareNum[wareID] = num;
	}

	// Null when the bag holds none of this ware.
	public static BagWareOneCS GetBagWareOneCS(uint wareID)
	{
		uint num = GetBagWareNum(wareID);
		// A zero count is treated the same as having no entry, so no object is built.
		if (num == 0)
		{
			return null;
		}
		BagWareOneCS one = new BagWareOneCS();
		one.dwWareID = wareID;
		one.dwNum = num;
		return one;
	}

	public static uint GetMoneyNum(MoneyType moneyType)
	{
		uint num;
		return m_moneyNum.TryGetValue(moneyType, out num) ? num : 0;
	}

	public static void SetMoneyNum(MoneyType moneyType, uint num)
	{
		m_moneyNum[moneyType] = num;
	}

	public static uint GetBagDiamondNum()
	{
		return GetMoneyNum(MoneyType.MONEYTYPE_Diamond);
	}

	public static uint GetBagJinbiNum()
	{
		return GetMoneyNum(MoneyType.MONEYTYPE_Jinbi);
	}

	public static WareDescCompress GetWareConfig(uint wareID)
	{
		return CoreEntry.dataMgr.GetGameData<WareDescCompress>(wareID);
	}

	public static string GetWareName(uint wareID)
	{
		WareDescCompress cfg = GetWareConfig(wareID);
		return cfg != null ? GameDataMgr.GetDBString(cfg.szName, false) : string.Empty;
	}

	public static string GetWareDesc(uint wareID)
	{
		WareDescCompress cfg = GetWareConfig(wareID);
		return cfg != null ? GameDataMgr.GetDBString(cfg.szDesc, false) : string.Empty;
	}

	public static string GetWareIconName(uint wareID)
	{
		WareDescCompress cfg = GetWareConfig(wareID);
		return cfg != null ? GameDataMgr.GetDBString(cfg.szIcon, false) : string.Empty;
	}

	public static string GetWareBorderName(uint wareID)
	{
		WareDescCompress cfg = GetWareConfig(wareID);
		// A missing row and an out-of-range quality both fall back to "green".
		if (cfg == null || cfg.bQuality >= s_qualityBorders.Length)
		{
			return s_qualityBorders[0];
		}
		return s_qualityBorders[cfg.bQuality];
	}

	public static int GetWareTypeById(uint wareID)
	{
		WareDescCompress cfg = GetWareConfig(wareID);
		// A missing row gives type 0.
		return cfg != null ? cfg.bType : 0;
	}

	public static string GetWareTypeName(int wareType)
	{
		return Localization.Get("Text_WareType_" + wareType);
	}
}
