/*
 * Award kinds numbered 1 to 8, from money through logo and frame.
 */
namespace MobaResDBMeta
{
	public enum AwardType
	{
		Money = 1,
		Ware = 2,
		Hero = 3,
		Exp = 4,
		Energy = 5,
		Level = 6,
		Skin = 7,
		LogoAndFrame = 8,
	}
}
