/*
 * A buff row holding only its id and iCdtime.
 */
namespace MobaResDBMeta
{
	public class BuffDescCompress
	{
		public int iID;
		public int iCdtime;
	}
}
