namespace MobaResDBMeta
{
	/// <summary>
	/// A row of the base settings table: a number or a text by setting id.
	/// </summary>
	public class BaseConfig
	{
		public uint dwConfID;
		public int iValue;
		public byte[] szValueStr;
	}
}
