namespace MobaResDBMeta
{
	public class HeroDisplayInfo
	{
		public int iID;
		public byte[] szModel;
		public byte[] szLowModel;
	}
}
