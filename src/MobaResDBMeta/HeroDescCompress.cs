namespace MobaResDBMeta
{
	public class HeroDescCompress
	{
		public int iID;
		public string szName;
	}
}
