namespace Moba
{
	/// <summary>
	/// A hero in a battle, with the skin it wears.
	/// </summary>
	public class BattleHero : BattleActor
	{
		public int skinId;
		public ulong uniqId;
	}
}
