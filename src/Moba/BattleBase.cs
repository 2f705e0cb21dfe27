namespace Moba
{
	/// <summary>
	/// A building of a team (towers, its base).
	/// </summary>
	public class BattleBase : BattleActor
	{
	}
}
