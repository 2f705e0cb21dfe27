/*
 * A mainland name under wMainlandID, which is an int here.
 */
namespace MobaResDBMeta
{
	public class MainlandDesc
	{
		public int wMainlandID;
		public string szName;
	}
}
