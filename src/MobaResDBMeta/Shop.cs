/*
 * Shop kinds; the mall, numbered 1, is the only one.
 */
namespace MobaResDBMeta
{
	public enum Shop
	{
		Shop_Mall = 1,
	}
}
