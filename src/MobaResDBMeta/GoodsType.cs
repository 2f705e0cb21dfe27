/*
 * Goods kinds: hero is 1, skin is 2, ware is 3.
 */
namespace MobaResDBMeta
{
	public enum GoodsType
	{
		GoodsType_hero = 1,
		GoodsType_skin = 2,
		GoodsType_ware = 3,
	}
}
