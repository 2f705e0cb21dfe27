namespace MobaResDBMeta
{
	public class HeroDescCompress
	{
		public int iID;
		public string szName;
		public string szIcon;
		public HeroDefaultSkin stDefaultSkin = new HeroDefaultSkin();
	}
}
