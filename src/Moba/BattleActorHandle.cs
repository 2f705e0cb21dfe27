namespace Moba
{
	/// <summary>
	/// A reference to a battle actor that may have gone.
	/// </summary>
	public class BattleActorHandle
	{
		public BattleActor battleActor;

		public bool IsVaild()
		{
			return battleActor != null && !battleActor.IsInvalid;
		}
	}
}
