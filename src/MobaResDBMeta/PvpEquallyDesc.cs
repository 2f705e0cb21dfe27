/*
 * One parameter id and its value, set for a mainland id.
 */
namespace MobaResDBMeta
{
	public class PvpEquallyDesc
	{
		public int iMainlandID;
		public int iParamID;
		public int iParamValue;
	}
}
