namespace MobaResDBMeta
{
	public class HeroSkinDesc
	{
		public ushort wSkinID;
		public ushort wHeroID;
		public byte[] szSkinName;
		public byte[] szIcon;
	}
}
