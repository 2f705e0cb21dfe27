/*
 * A buff effect row holding only its id and a byte type.
 */
namespace MobaResDBMeta
{
	public class BuffEffectDescCompress
	{
		public int iID;
		public byte bType;
	}
}
