using System.Collections.Generic;
using JALBEREN;
using MobaResDBMeta;

/// <summary>
/// The wares the player's bag holds, their configs from the ware table, and the player's money.
/// </summary>
public partial class BagCache
{
	public static Dictionary<MoneyType, uint> m_moneyNum = new Dictionary<MoneyType, uint>();
	private static readonly string[] s_qualityBorders = { "green", "green", "blue", "purple", "orange" };

	public static void SetBagWareNum(uint wareID, uint num)
	{
		m_wareNum[wareID] = num;
	}

	// Gold and diamonds are the bag's own counts; other money is kept by type.
	public static uint GetMoneyNum(MoneyType moneyType)
	{
		if (moneyType == MoneyType.MONEYTYPE_Diamond)
		{
			return m_diamondNum;
		}
		if (moneyType == MoneyType.MONEYTYPE_Jinbi)
		{
			return m_jinbiNum;
		}
		uint num;
		return m_moneyNum.TryGetValue(moneyType, out num) ? num : 0;
	}

	public static void SetMoneyNum(MoneyType moneyType, uint num)
	{
		if (moneyType == MoneyType.MONEYTYPE_Diamond)
		{
			m_diamondNum = num;
		}
		if (moneyType == MoneyType.MONEYTYPE_Jinbi)
		{
			m_jinbiNum = num;
		}
		m_moneyNum[moneyType] = num;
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
		if (cfg == null || cfg.bQuality >= s_qualityBorders.Length)
		{
			return s_qualityBorders[0];
		}
		return s_qualityBorders[cfg.bQuality];
	}

	public static int GetWareTypeById(uint wareID)
	{
		WareDescCompress cfg = GetWareConfig(wareID);
		return cfg != null ? cfg.bType : 0;
	}

	public static string GetWareTypeName(int wareType)
	{
		return Localization.Get("Text_WareType_" + wareType);
	}
}
