using MOBAProtocol;

namespace Moba
{
	/// <summary>
	/// The result of an async arena battle.
	/// </summary>
	public class BattleAsyncArenaResultEvaluator : BattleResultEvaluator
	{
		public CSAsyncArenaFinishRes finishRes;

		public void OnFinish(CSAsyncArenaFinishRes res)
		{
			finishRes = res;
		}
	}
}
