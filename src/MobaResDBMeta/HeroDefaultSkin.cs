/*
 * A single skin id, which HeroDescCompress holds as its default skin.
 */
namespace MobaResDBMeta
{
	public class HeroDefaultSkin
	{
		public int iSkinID;
	}
}
