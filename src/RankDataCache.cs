/// <summary>
/// The player's ranks.
/// </summary>
public class RankDataCache
{
	public static int localTopAsynRank;

	public static void UpdateLocalTopAsynRank(int rank)
	{
		localTopAsynRank = rank;
	}
}
