using System.Collections.Generic;
using JALBEREN;
using MOBAProtocol;
using MobaResDBMeta;

namespace Moba
{
	/// <summary>
	/// The heroes: their configs from the hero table, the heroes the player owns, and the list a
	/// hero page shows.
	/// </summary>
	public class HeroCache
	{
		// A hero sold for a limited time carries this flag added to its id.
		public const uint LIMIT_HERO_FLAG = 10000;
		public static List<int> CurHeroList = new List<int>();
		public static Dictionary<int, HeroDataCS> m_heroServerData = new Dictionary<int, HeroDataCS>();
		private static readonly string[] s_colorBorders = { "green", "green", "blue", "purple", "orange" };

		// The hero a hero screen shows, with its config; null for a hero the table does not hold.
		public static MBHeroData GetHeroDataByID(int heroID)
		{
			HeroDescCompress config = GetHeroConfigByID(heroID);
			if (config == null)
			{
				return null;
			}
			MBHeroData data = new MBHeroData();
			data.heroID = heroID;
			data.HeroConfig = config;
			return data;
		}

		// Null when the player does not own the hero.
		public static HeroDataCS GetHeroSeverDataByID(int heroID)
		{
			HeroDataCS data;
			m_heroServerData.TryGetValue(heroID, out data);
			return data;
		}

		public static uint GetRealHeroIDBy(uint heroID)
		{
			return heroID > LIMIT_HERO_FLAG ? heroID - LIMIT_HERO_FLAG : heroID;
		}

		public static HeroDescCompress GetHeroConfigByID(int heroID)
		{
			return CoreEntry.dataMgr.GetGameData<HeroDescCompress>(heroID);
		}

		public static string GetHeroName(int heroID)
		{
			HeroDescCompress cfg = GetHeroConfigByID(heroID);
			return cfg != null ? cfg.szName : string.Empty;
		}

		public static string GetHeroDesc(int heroID)
		{
			HeroDescCompress cfg = GetHeroConfigByID(heroID);
			return cfg != null ? cfg.szDesc : string.Empty;
		}

		public static string GetHeroIcon(int heroID)
		{
			HeroDescCompress cfg = GetHeroConfigByID(heroID);
			return cfg != null ? cfg.szIcon : string.Empty;
		}

		public static string GetHeroBorder(byte color)
		{
			return color < s_colorBorders.Length ? s_colorBorders[color] : s_colorBorders[0];
		}

		// A skin without its own icon shows its hero's.
		public static string GetSkinIcon(int heroID, int skinID)
		{
			HeroSkinDesc skin = CoreEntry.dataMgr.GetGameData<HeroSkinDesc>(skinID);
			string icon = skin != null ? GameDataMgr.GetDBString(skin.szIcon, false) : string.Empty;
			return icon != string.Empty ? icon : GetHeroIcon(heroID);
		}
	}
}
