using MOBAProtocol;

namespace Moba
{
	/// <summary>
	/// Decides and shows the result of a battle.
	/// </summary>
	public class BattleResultEvaluator
	{
		public CSMatchEndNotify endNotify;

		public virtual void OnRspBattleSVREnd(CSMatchEndNotify notify)
		{
			endNotify = notify;
		}
	}
}
