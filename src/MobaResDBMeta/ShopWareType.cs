/*
 * Shop ware kinds, numbered 1 to 4, one value for each.
 */
namespace MobaResDBMeta
{
	public enum ShopWareType
	{
		英雄 = 1,
		英雄碎片 = 2,
		道具 = 3,
		英雄皮肤 = 4,
	}
}
