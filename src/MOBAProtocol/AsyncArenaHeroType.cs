/*
 * Arena hero kinds for the 1v1 and 3v3 modes.
 */
namespace MOBAProtocol
{
	public enum AsyncArenaHeroType
	{
		ASYNCARENA_HERO_PVP1V1 = 0,
		ASYNCARENA_HERO_PVP3V3 = 1,
	}
}
