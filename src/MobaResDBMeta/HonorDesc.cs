/*
 * An honor band between a lower and an upper score, with name and description.
 */
namespace MobaResDBMeta
{
	public class HonorDesc
	{
		public int dwID;
		public uint dwScoredownlimit;
		public uint dwScoreuplimit;
		public string szHonorname;
		public string szDescription;
	}
}
