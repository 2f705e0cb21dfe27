/*
 * The experience a player level needs, held as an unsigned long.
 */
namespace MobaResDBMeta
{
	public class PlayerLevelDesc
	{
		public int wLevel;
		public ulong dwNeedExp;
	}
}
