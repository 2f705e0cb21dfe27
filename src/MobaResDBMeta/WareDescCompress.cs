/*
 * An item row whose GetString turns its byte-array name, description and icon into text the same
 * way DescBase does.
 */
namespace MobaResDBMeta
{
	public class WareDescCompress
	{
		public uint dwID;
		public byte bType;
		public byte bQuality;
		public byte[] szName;
		public byte[] szDesc;
		public byte[] szIcon;

		public string GetString(byte[] text)
		{
			return JALBEREN.GameDataMgr.GetDBString(text, false);
		}
	}
}
