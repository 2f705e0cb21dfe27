/*
 * An AI icon row: a uint info id and a type.
 */
namespace MobaResDBMeta
{
	public class AIIconDesc
	{
		public uint dwInfoID;
		public int bType;
	}
}
