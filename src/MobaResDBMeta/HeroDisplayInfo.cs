/*
 * Display data of a hero: an icon id and its models as bytes.
 */
namespace MobaResDBMeta
{
	public class HeroDisplayInfo
	{
		public int iID;
		public int iIconID;
		public byte[] szModel;
		public byte[] szLowModel;
	}
}
