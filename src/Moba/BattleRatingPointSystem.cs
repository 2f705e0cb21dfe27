/*
 * Keeps the latest state of each star task: each OnNetRefresh method overwrites its one field with
 * the state it is given, so repeated calls keep only the last.
 */
using MOBAProtocol;

namespace Moba
{
	/// <summary>
	/// The battle's star tasks: pass, two additions and fail.
	/// </summary>
	public class BattleRatingPointSystem
	{
		public CSRatingTaskState passStar;
		public CSRatingTaskState addStar1;
		public CSRatingTaskState addStar2;
		public CSRatingTaskState failStar;

		public void OnNetRefreshTaskStatePassStar(CSRatingTaskState state)
		{
			passStar = state;
		}

		public void OnNetRefreshTaskStateAddStar1(CSRatingTaskState state)
		{
			addStar1 = state;
		}

		public void OnNetRefreshTaskStateAddStar2(CSRatingTaskState state)
		{
			addStar2 = state;
		}

		public void OnNetRefreshTaskStateFailStar(CSRatingTaskState state)
		{
			failStar = state;
		}
	}
}
