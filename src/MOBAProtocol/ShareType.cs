/*
 * What a share carries: nothing, or a PvP arena result.
 */
namespace MOBAProtocol
{
	public enum ShareType
	{
		None = 0,
		PvpArenaResult = 1,
	}
}
