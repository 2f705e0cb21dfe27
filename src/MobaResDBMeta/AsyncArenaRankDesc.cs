/*
 * An async arena rank band from iMinRankNum to iMaxRankNum, with name and icon.
 */
namespace MobaResDBMeta
{
	public class AsyncArenaRankDesc
	{
		public int dwID;
		public int iMinRankNum;
		public int iMaxRankNum;
		public string szName;
		public string szIcon;
	}
}
