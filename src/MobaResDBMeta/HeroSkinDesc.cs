/*
 * A skin row that ties iSkinID to iHeroID, with byte-array texts and attribute values.
 */
namespace MobaResDBMeta
{
	public class HeroSkinDesc
	{
		public int iSkinID;
		public int iHeroID;
		public byte[] szModel;
		public byte[] szLowModel;
		public byte[] szSkinName;
		public byte[] szIcon;
		public AttrValueOne[] astSkinAttr;
	}
}
