namespace MobaResDBMeta
{
	public class HeadBoderDec
	{
		public int iID;
		public string szIcon;
		public string szName;
		public string Source;
	}
}
