/*
 * A per-skin summon row for a role id, with byte models and szDieth.
 */
namespace MobaResDBMeta
{
	public class SkinSummonReplaceDescCompress : DescBase
	{
		public int iSkinID;
		public int iRoleID;
		public byte[] szMode;
		public byte[] szLowModel;
		public byte[] szDieth;
	}
}
