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

		// Null when the player does not own the hero.
		public static HeroDataCS GetHeroSeverDataByID(int heroID)
		{
			HeroDataCS data;
			m_heroServerData.TryGetValue(heroID, out data);
			return data;
		}
	}
}
