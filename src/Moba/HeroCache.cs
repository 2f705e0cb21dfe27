using System.Collections.Generic;
using MOBAProtocol;

namespace Moba
{
	/// <summary>
	/// The heroes the player owns, as the server sent them.
	/// </summary>
	public class HeroCache
	{
		public static Dictionary<int, HeroDataCS> m_heroServerData = new Dictionary<int, HeroDataCS>();

		// The hero a hero screen shows, with its config; null for a hero the table does not hold.
		public static MBHeroData GetHeroDataByID(int heroID)
		{
			MobaResDBMeta.HeroDescCompress config = JALBEREN.CoreEntry.dataMgr.GetGameData<MobaResDBMeta.HeroDescCompress>(heroID);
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
	}
}
