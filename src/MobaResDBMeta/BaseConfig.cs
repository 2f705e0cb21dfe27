/*
 * A config entry under dwID holding both a number and a text.
 */
namespace MobaResDBMeta
{
	public class BaseConfig
	{
		public int dwID;
		public int iValue;
		public string szValueStr;
	}
}
