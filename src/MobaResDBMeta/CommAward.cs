/*
 * An award given as a byte type, a uint parameter and a uint count.
 */
namespace MobaResDBMeta
{
	public class CommAward
	{
		public byte bAwardType;
		public uint dwAwardParam;
		public uint dwAwardNum;
	}
}
