using MOBAProtocol;

namespace Moba
{
	/// <summary>
	/// Builds and updates the battle's actors from what the server tells.
	/// </summary>
	public class BattleCreator
	{
		public int aliveNum;

		public void NotifyEnterView(CSEnterViewRes res)
		{
		}

		public void AttrChangeNotify(CSAttrChangeNotify notify)
		{
		}

		public void StatisticsNotify(CSBattleStatics statics)
		{
		}

		public void SimInfoNotify(CSBattleSimInfoNotify notify)
		{
		}

		public void EventNotify(CSBattleEventNotify notify)
		{
		}

		public void NotifyAliveList(int[] aliveList, int aliveNum)
		{
			this.aliveNum = aliveNum;
		}
	}
}
