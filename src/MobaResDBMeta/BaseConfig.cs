namespace MobaResDBMeta
{
	public class BaseConfig
	{
		public int iID;
		public int iValue;
	}
}
