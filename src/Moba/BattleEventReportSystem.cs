using UnityEngine;

namespace Moba
{
	/// <summary>
	/// What a battle reports of itself: how long the player waited for the others to load.
	/// </summary>
	public class BattleEventReportSystem
	{
		public float waitLoadingStart = -1f;
		public float waitLoadingTime;

		public void RecordWaitLoadingStart()
		{
			waitLoadingStart = Time.time;
		}

		public void RecordWaitLoadingEnd()
		{
			if (waitLoadingStart >= 0f)
			{
				waitLoadingTime = Time.time - waitLoadingStart;
				waitLoadingStart = -1f;
			}
		}
	}
}
