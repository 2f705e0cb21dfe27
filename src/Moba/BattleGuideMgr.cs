namespace Moba
{
	/// <summary>
	/// The battle tutorial; Inst is set while a guided battle runs.
	/// </summary>
	public class BattleGuideMgr
	{
		public static BattleGuideMgr Inst;

		public bool IsGuide()
		{
			return true;
		}
	}
}
