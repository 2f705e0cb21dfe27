namespace MobaResDBMeta
{
	public class HeroSkinDesc
	{
		public int iSkinID;
		public int iHeroID;
		public byte[] szModel;
		public byte[] szLowModel;
	}
}
