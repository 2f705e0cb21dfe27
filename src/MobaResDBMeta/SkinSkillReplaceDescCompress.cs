/*
 * A per-skin skill row whose byte display becomes text through GetString.
 */
namespace MobaResDBMeta
{
	public class SkinSkillReplaceDescCompress : DescBase
	{
		public int iSkinID;
		public int iSkillID;
		public byte[] szDisplay;
	}
}
