/*
 * A battle signal row with picture, description and audio held as raw bytes.
 */
namespace MobaResDBMeta
{
	public class BattleSignalDesc
	{
		public int iID;
		public byte[] szPicPath;
		public byte[] szSignalDesc;
		public byte[] szAudioPath;
	}
}
