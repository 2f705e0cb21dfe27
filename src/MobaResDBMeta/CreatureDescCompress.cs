/*
 * A creature row whose byte-array models become text through the GetString it inherits from
 * DescBase.
 */
namespace MobaResDBMeta
{
	public class CreatureDescCompress : DescBase
	{
		public int iID;
		public int iRefHero;
		public int iNPCTemplateID;
		public int iNPCStar;
		public int iBodyRadius;
		public int iIconID;
		public byte[] szModel;
		public byte[] szLowModel;
	}
}
