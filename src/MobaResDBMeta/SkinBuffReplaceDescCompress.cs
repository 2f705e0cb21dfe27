/*
 * A per-skin buff row whose byte actions become text through DescBase.
 */
namespace MobaResDBMeta
{
	public class SkinBuffReplaceDescCompress : DescBase
	{
		public int iSkinID;
		public int iBuffID;
		public byte[] szAction;
		public byte[] szFinishaction;
	}
}
