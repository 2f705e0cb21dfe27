namespace Moba
{
	/// <summary>
	/// A unit's side role as the tables name it.
	/// </summary>
	public enum ActorType
	{
		Player = 0,
		BlueSideAssistant = 1,
		RedSideAssistant = 2,
		Neutral = 3,
	}
}
