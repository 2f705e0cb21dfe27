/*
 * A hero row with name, description and icon, whose default skin object exists from construction.
 */
namespace MobaResDBMeta
{
	public class HeroDescCompress
	{
		public int iID;
		public string szName;
		public string szDesc;
		public string szIcon;
		public byte bDefaultColor;
		public HeroDefaultSkin stDefaultSkin = new HeroDefaultSkin();
	}
}
