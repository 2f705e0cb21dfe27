using ZennoNo;

namespace Moba
{
	/// <summary>
	/// Whether a unit is hidden (in grass, stealthed) from the units of the other team.
	/// </summary>
	public class HideController
	{
		public BattleActor owner;
		public bool hidden;

		public HideController(BattleActor owner)
		{
			this.owner = owner;
		}

		public HiddinState GetHideState(BattleActor viewer)
		{
			if (hidden && viewer != null && viewer.Team != owner.Team)
			{
				return HiddinState.Hiddin;
			}
			return HiddinState.Visible;
		}
	}
}
