/*
 * A tip text paired with a type number in type2.
 */
namespace Moba
{
	public class killingAnnouncerInfo
	{
		public string tips;
		public int type2;
	}
}
