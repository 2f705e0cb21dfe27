/*
 * An award's item id, with its number held as a string.
 */
namespace Moba
{
	public class AwardItem
	{
		public int ItemID;
		public string ItemNum;
	}
}
